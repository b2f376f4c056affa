/*
 * Records microphone audio into an AudioClip and saves it as two files under the persistent data
 * path: a MsgPack-packed AudioInformation header with the .info extension and the raw float
 * samples with .bytes. RecordStart begins a fixed-length capture and starts a coroutine. That
 * coroutine waits until the device stops, either because the length ran out or because RecordStop
 * ended it, and then calls Save. Save, Load and Delete each take their inputs on the calling
 * thread, do the file work inside a BackgroundWorker, and apply the results in the completion
 * handler, which also sets the hasComplete flags and raises the after-callbacks. To read a saved
 * recording back, create an item with the same fileName and call Load.
 */
using System;
using System.Collections;
using System.IO;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using MsgPack;
using UnityEngine;
using Application = UnityEngine.Application;

namespace ZennoVik.Assemblies.Components
{
    public partial class RecordableAudioItem : AudioItem
    {
        #region public delegate definitions

        /// <summary>
        /// Handler signature for the load and save hooks; it receives the item whose operation is
        /// starting or finishing.
        /// </summary>
        public delegate void OnThreadVicinityDelegate( RecordableAudioItem instance );

        #endregion

        #region private struct definitions

        /// <summary>
        /// Paths taken on the calling thread and handed to the worker through RunWorkerAsync, so
        /// the worker thread reads no component state.
        /// </summary>
        private struct BackgroundWorkerArgument_Delete
        {
            public string pathInfo;

            public string pathAudio;
        }

        /// <summary>
        /// Same role for Load: the worker reads both files from these paths.
        /// </summary>
        private struct BackgroundWorkerArgument_Load
        {
            public string pathInfo;

            public string pathAudio;
        }

        /// <summary>
        /// Copy of the clip's samples and format, taken on the calling thread in Save, so the
        /// worker thread handles only this plain data and never touches the AudioClip.
        /// </summary>
        private struct BackgroundWorkerArgument_Save
        {
            public string name;

            public string pathInfo;

            public string pathAudio;

            public float[] data;

            public float length;

            public int sampleLength;

            public int channelCount;

            public int frequency;

            public bool isStreaming;
        }

        /// <summary>
        /// Carries the decoded samples and header from the worker to the completion handler, which
        /// builds the AudioClip.
        /// </summary>
        private struct BackgroundWorkerResult_Load
        {
            public float[] data;

            public AudioInformation info;
        }

        #endregion

        #region private const definitions

        /// <summary>
        /// Suffixes added to fileName; a recording counts as present only when both files exist, as
        /// ExistRecordedAudio checks.
        /// </summary>
        private const string EXTENSION_INFO = ".info";

        private const string EXTENSION_AUDIO = ".bytes";

        #endregion

        #region private variable definitions

        private string _fileName = string.Empty;

        /// <summary>
        /// Recording length in seconds passed to Microphone.Start; looping is off, so the device
        /// stops by itself when this length is reached.
        /// </summary>
        private int _duration;

        /// <summary>
        /// Index into Microphone.devices; RecordStart and RecordStop reject an index at or past the
        /// device count.
        /// </summary>
        private int _microphoneIndex;

        /// <summary>
        /// Set true only by a save whose worker finished without error; Delete resets it.
        /// </summary>
        private bool _hasCompleteSave;

        /// <summary>
        /// Set true once Load's completion handler has built the clip; Delete resets it.
        /// </summary>
        private bool _hasCompleteLoad;

        private bool _hasCompleteDelete;

        /// <summary>
        /// True from a successful Microphone.Start until ObserveRecordFinish sees the device stop
        /// and starts Save; while it is true, RecordStart refuses to start again.
        /// </summary>
        private bool _isRecording;

        #endregion

        #region private variable event definitions

        /// <summary>
        /// The before-hooks run synchronously on the calling thread before the worker starts; the
        /// after-hooks run from the worker's completion handler.
        /// </summary>
        private OnThreadVicinityDelegate _onBeforeLoad;

        private OnThreadVicinityDelegate _onAfterLoad;

        private OnThreadVicinityDelegate _onBeforeSave;

        private OnThreadVicinityDelegate _onAfterSave;

        #endregion

        #region private variable properties

        public string fileName
        {
            get
            {
                return _fileName;
            }

            set
            {
                if( _fileName != value )
                {
                    _fileName = value;
                }
            }
        }

        public int duration
        {
            get
            {
                return _duration;
            }

            set
            {
                if( _duration != value )
                {
                    _duration = value;
                }
            }
        }

        public int microphoneIndex
        {
            get
            {
                return _microphoneIndex;
            }

            set
            {
                if( _microphoneIndex != value )
                {
                    _microphoneIndex = value;
                }
            }
        }

        public bool hasCompleteSave
        {
            get
            {
                return _hasCompleteSave;
            }

            set
            {
                if( _hasCompleteSave != value )
                {
                    _hasCompleteSave = value;
                }
            }
        }

        public bool hasCompleteLoad
        {
            get
            {
                return _hasCompleteLoad;
            }

            set
            {
                if( _hasCompleteLoad != value )
                {
                    _hasCompleteLoad = value;
                }
            }
        }

        public bool hasCompleteDelete
        {
            get
            {
                return _hasCompleteDelete;
            }

            set
            {
                if( _hasCompleteDelete != value )
                {
                    _hasCompleteDelete = value;
                }
            }
        }

        public bool isRecording
        {
            get
            {
                return _isRecording;
            }

            set
            {
                if( _isRecording != value )
                {
                    _isRecording = value;
                }
            }
        }

        #endregion

        #region public variable event properties

        public OnThreadVicinityDelegate onBeforeLoad
        {
            get
            {
                return _onBeforeLoad;
            }

            set
            {
                if( _onBeforeLoad != value )
                {
                    _onBeforeLoad = value;
                }
            }
        }

        public OnThreadVicinityDelegate onAfterLoad
        {
            get
            {
                return _onAfterLoad;
            }

            set
            {
                if( _onAfterLoad != value )
                {
                    _onAfterLoad = value;
                }
            }
        }

        public OnThreadVicinityDelegate onBeforeSave
        {
            get
            {
                return _onBeforeSave;
            }

            set
            {
                if( _onBeforeSave != value )
                {
                    _onBeforeSave = value;
                }
            }
        }

        public OnThreadVicinityDelegate onAfterSave
        {
            get
            {
                return _onAfterSave;
            }

            set
            {
                if( _onAfterSave != value )
                {
                    _onAfterSave = value;
                }
            }
        }

        #endregion

        #region public define methods

        /// <summary>
        /// Creates a new GameObject named after the file and attaches the item to it; loading is
        /// separate, so call Load afterwards to restore a saved recording.
        /// </summary>
        public static RecordableAudioItem CreateInstance( string fileName , int duration = 0, int microphoneIndex = 0 )
        {
            GameObject go = new GameObject( fileName );
            RecordableAudioItem instance = go.AddComponent<RecordableAudioItem>();

            instance.name = fileName;
            instance.fileName = fileName;
            instance.duration = duration;
            instance.microphoneIndex = microphoneIndex;

            return instance;
        }

        /// <summary>
        /// Checks both paths built by GenerateFilePath; Save writes the .info file before the
        /// .bytes file, so only .info can exist if the process stops between the two writes.
        /// </summary>
        public static bool ExistRecordedAudio( string fileName )
        {
            return File.Exists( GenerateFilePath( fileName, EXTENSION_AUDIO ) ) && File.Exists( GenerateFilePath( fileName, EXTENSION_INFO ) );
        }

        /// <summary>
        /// Starts a capture on the selected device. It returns without recording when the index is
        /// out of range, when a sequence named "Recording" exists, or when a capture is already
        /// running.
        /// </summary>
        public void RecordStart()
        {
            if( Microphone.devices.Length <= microphoneIndex )
            {
                Debug.LogError( "Could not find microphone device." );
                return;
            }

            if( Root.currentRoot.sequence.Exists( "Recording" ) )
            {
                return;
            }

            if( isRecording == true )
            {
                return;
            }
            // Cleared again below if Microphone.Start returns no clip.
            isRecording = true;

            int minFreq = 0;
            int maxFreq = 0;
            // A maximum of 0 means the device reports support for any rate, so 44100 Hz is used;
            // otherwise the highest supported rate is requested.
            Microphone.GetDeviceCaps( Microphone.devices[microphoneIndex] , out minFreq , out maxFreq );
            audioClip = Microphone.Start( Microphone.devices[microphoneIndex] , false , duration , ( ( maxFreq == 0 ) ? 44100 : maxFreq ) );
            if( audioClip == null )
            {
                isRecording = false;
                return;
            }

            // 録音を終了していない場合は、継続して録音を行う。
            StartCoroutine( ObserveRecordFinish() );
        }

        /// <summary>
        /// Ends the capture early. isRecording stays true until ObserveRecordFinish sees on a later
        /// frame that the device has stopped and calls Save, so an early stop is saved the same way
        /// as a timed-out one.
        /// </summary>
        public void RecordStop()
        {
            if( Microphone.devices.Length <= microphoneIndex )
            {
                Debug.LogError( "Could not find microphone device." );
                return;
            }

            if( isRecording == false )
            {
                return;
            }
            
            Microphone.End( Microphone.devices[ microphoneIndex ] );

            // Also stops the "Recording" sequence that RecordStart checks for, if that sequence
            // exists.
            if( Root.currentRoot.sequence.Exists( "Recording" ) )
            {
                Root.currentRoot.sequence.Load( "Recording" ).Stop();
            }
        }

        /// <summary>
        /// Reads the two files named by fileName on a worker thread and replaces audioClip with a
        /// new clip built from them; hasCompleteLoad and onAfterLoad signal that it is done.
        /// </summary>
        public void Load()
        {
            if( onBeforeLoad != null )
            {
                onBeforeLoad( this );
            }

            BackgroundWorker worker = new BackgroundWorker();

            // スレッドの処理
            worker.DoWork +=
                delegate ( object sender , DoWorkEventArgs e )
                {
                    BackgroundWorkerArgument_Load argument = (BackgroundWorkerArgument_Load)e.Argument;

                    ObjectPacker packer = new ObjectPacker();

                    byte[] bytesAudio = File.ReadAllBytes( argument.pathAudio );
                    // Four bytes per float sample, so a 352,800-byte file gives 88,200 samples;
                    // BlockCopy turns the raw bytes back into floats, the reverse of the copy in
                    // Save.
                    float[] dataAudio = new float[bytesAudio.Length / 4];
                    Buffer.BlockCopy( bytesAudio , 0 , dataAudio , 0 , bytesAudio.Length );

                    AudioInformation info = packer.Unpack<AudioInformation>( File.ReadAllBytes( argument.pathInfo ) );

                    e.Result = new BackgroundWorkerResult_Load {
                        data = dataAudio ,
                        info = info
                    };
                };

            // スレッド終了の処理
            worker.RunWorkerCompleted +=
                delegate ( object sender , RunWorkerCompletedEventArgs e )
                {
                    BackgroundWorkerResult_Load result = (BackgroundWorkerResult_Load)e.Result;

                    // The header restores the name, per-channel sample count, channel count,
                    // frequency and stream mode; SetData then fills the clip from sample 0 with
                    // the interleaved data.
                    AudioClip clip = AudioClip.Create( result.info.name , result.info.sampleLength , result.info.channelCount , result.info.frequency , result.info.isStreaming );
                    clip.SetData( result.data , 0 );
                    audioClip = clip;
                    hasCompleteLoad = true;

                    if( onAfterLoad != null )
                    {
                        onAfterLoad( this );
                    }
                };

            // 非同期実行
            worker.RunWorkerAsync( new BackgroundWorkerArgument_Load {
                pathInfo = GetFilePath( EXTENSION_INFO ) ,
                pathAudio = GetFilePath( EXTENSION_AUDIO )
            } );

            // スレッド処理の監視を開始する
            ThreadObserver.instance.Observe( worker );
        }

        /// <summary>
        /// Writes audioClip to the two files on a worker thread, so audioClip must be set first;
        /// ObserveRecordFinish calls this automatically when a capture ends.
        /// </summary>
        public void Save()
        {
            if( onBeforeSave != null )
            {
                onBeforeSave( this );
            }

            // Samples are interleaved across channels, so the buffer holds samples * channels
            // floats; for example, 2 s of mono audio at 44100 Hz is 88,200 floats, written below
            // as 352,800 bytes.
            float[] dataAudio = new float[audioClip.samples * audioClip.channels];
            audioClip.GetData( dataAudio , 0 );

            BackgroundWorker worker = new BackgroundWorker();

            // スレッドの処理
            worker.DoWork +=
                delegate ( object sender , DoWorkEventArgs e )
                {
                    BackgroundWorkerArgument_Save argument = (BackgroundWorkerArgument_Save)e.Argument;

                    ObjectPacker packer = new ObjectPacker();

                    byte[] bytesAudio = new byte[argument.data.Length * 4];
                    Buffer.BlockCopy( argument.data , 0 , bytesAudio , 0 , bytesAudio.Length );

                    AudioInformation info = new AudioInformation();
                    info.name = argument.name;
                    info.length = argument.length;
                    info.sampleLength = argument.sampleLength;
                    info.channelCount = argument.channelCount;
                    info.frequency = argument.frequency;
                    info.isStreaming = argument.isStreaming;
                    // The header is written before the samples; Load reads both files and
                    // ExistRecordedAudio requires both.
                    File.WriteAllBytes( argument.pathInfo , packer.Pack( info ) );

                    File.WriteAllBytes( argument.pathAudio , bytesAudio );

                    e.Result = default( BackgroundWorkerResult_Save );
                };

            // スレッド終了の処理
            worker.RunWorkerCompleted +=
                delegate ( object sender , RunWorkerCompletedEventArgs e )
                {
                    // A failed write leaves hasCompleteSave false; onAfterSave still runs so the
                    // caller's wait for the save ends.
                    if( e.Error != null )
                    {
                        Debug.LogError( e.Error );
                    }
                    else
                    {
                        hasCompleteSave = true;
                    }

                    if( onAfterSave != null )
                    {
                        onAfterSave( this );
                    }
                };

            // 非同期実行
            worker.RunWorkerAsync( new BackgroundWorkerArgument_Save {
                name = name ,
                pathInfo = GetFilePath( EXTENSION_INFO ) ,
                pathAudio = GetFilePath( EXTENSION_AUDIO ) ,
                data = dataAudio ,
                length = audioClip.length ,
                sampleLength = audioClip.samples ,
                channelCount = audioClip.channels ,
                frequency = audioClip.frequency ,
                isStreaming = ( AudioClipLoadType.Streaming == audioClip.loadType )
            } );

            // スレッド処理の監視を開始する。
            ThreadObserver.instance.Observe( worker );
        }

        /// <summary>
        /// Deletes both files on a worker thread. The completion handler then clears the flags and
        /// the clip and destroys this item's GameObject, so the item is gone once that handler has
        /// run.
        /// </summary>
        public void Delete()
        {
            BackgroundWorker worker = new BackgroundWorker();

            // スレッドの処理
            worker.DoWork +=
                delegate ( object sender , DoWorkEventArgs e )
                {
                    BackgroundWorkerArgument_Delete argument = (BackgroundWorkerArgument_Delete)e.Argument;

                    // File.Delete does not throw when a file is already missing, so deleting a
                    // half-written recording still removes whichever file exists.
                    File.Delete( argument.pathInfo );
                    File.Delete( argument.pathAudio );

                    e.Result = default( BackgroundWorkerResult_Delete );
                };

            // スレッド終了の処理
            worker.RunWorkerCompleted +=
                delegate ( object sender , RunWorkerCompletedEventArgs e )
                {
                    hasCompleteLoad = false;
                    hasCompleteSave = false;
                    hasCompleteDelete = true;
                    audioClip = null;
                    Destroy( gameObject );
                };

            // 非同期実行
            worker.RunWorkerAsync( new BackgroundWorkerArgument_Delete {
                pathInfo = GetFilePath( EXTENSION_INFO ) ,
                pathAudio = GetFilePath( EXTENSION_AUDIO )
            } );

            // スレッド処理の監視を開始する
            ThreadObserver.instance.Observe( worker );
        }

        #endregion

        #region private define methods

        /// <summary>
        /// Polls once per frame until the device stops, then saves the clip and clears isRecording.
        /// Because Save only starts the write, isRecording turns false before the files are on
        /// disk.
        /// </summary>
        IEnumerator ObserveRecordFinish()
        {
            while( Microphone.IsRecording( Microphone.devices[microphoneIndex] ) )
            {
                yield return null;
            }

            Save();
            isRecording = false;
        }

        private string GetFilePath( string extension )
        {
            return GenerateFilePath( fileName , extension );
        }

        private static string GenerateFilePath( string fileName , string extension )
        {
            // Example: fileName "voice" with ".info" gives the path persistentDataPath/voice.info,
            // with the extension appended after Path.Combine.
            return Path.Combine( Application.persistentDataPath , fileName ) + extension;
        }

        #endregion
    }
}
