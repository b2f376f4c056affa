/*
 * Runs an external program with both output streams redirected, collects every output line into
 * two buffers, and signals exit through a replaying subject. Run blocks until the program ends,
 * while RunAsync returns at once and signals from the process's Exited event. Because the subject
 * replays, observers from the OnExited and Read methods get the exit signal and the collected text
 * even when they subscribe after the program has finished. Dispose completes those observables.
 */
using UnityEngine;
using UniRx;
using System;
using System.Text;

namespace ZennoVik.Utilities
{
	public class Process : IDisposable
	{
		private string _command = string.Empty;
		private string _arguments = string.Empty;
		private StringBuilder stdout = new StringBuilder();
		private StringBuilder stderr = new StringBuilder();

		private ReplaySubject<Unit> onExited;

		public string command
		{
			get
			{
				return _command;
			}
			set
			{
				if (this._command != value)
				{
					this._command = value;
				}
			}
		}

		public string arguments
		{
			get
			{
				return _arguments;
			}
			set
			{
				if (this._arguments != value)
				{
					this._arguments = value;
				}
			}
		}

		public Process(string command, string arguments = "")
		{
			this.command = command;
			this.arguments = arguments;
			this.stdout = new StringBuilder();
			this.stderr = new StringBuilder();
			this.onExited = new ReplaySubject<UniRx.Unit>();
		}

		public IObservable<Unit> OnExitedAsObservable()
		{
			return this.onExited.AsObservable();
		}

		public IObservable<string> ReadStandardOutputAsObservable()
		{
			// The text is read from the buffer when the exit signal is delivered, not when this
			// method is called.
			return this.onExited.Select(_ => this.stdout.ToString()).AsObservable();
		}

		public IObservable<string> ReadStandardErrorAsObservable()
		{
			return this.onExited.Select(_ => this.stderr.ToString()).AsObservable();
		}

		public void Run()
		{
			this._Run();
		}

		public void RunAsync()
		{
			this._Run(true);
		}

		private void _Run(bool runAsync = false)
		{
			var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(command, arguments)
			{
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				UseShellExecute = false,
				CreateNoWindow = true
			});
			try
			{
				// A null Data marks the end of the stream, so it is skipped rather than appended.
				process.OutputDataReceived += (object sender, System.Diagnostics.DataReceivedEventArgs e) =>
				{
					if (e.Data != null)
					{
						this.stdout.AppendLine(e.Data);
					}
				};
				process.ErrorDataReceived += (object sender, System.Diagnostics.DataReceivedEventArgs e) =>
				{
					if (e.Data != null)
					{
						this.stderr.AppendLine(e.Data);
					}
				};
				process.BeginOutputReadLine();
				process.BeginErrorReadLine();
				// In async mode the exit handler fires later and releases this process object itself.
				if (runAsync)
				{
					process.Exited += (object sender, System.EventArgs e) =>
					{
						process.CancelOutputRead();
						process.CancelErrorRead();
						process.Close();
						this.onExited.OnNext(UniRx.Unit.Default);
					};
					process.EnableRaisingEvents = true;
				}
				else
				{
					// This blocks the caller, and because asynchronous reading has started it also
					// waits for both redirected streams to reach their end, so the buffers are
					// complete before the signal.
					process.WaitForExit();
					process.CancelOutputRead();
					process.CancelErrorRead();
					process.Close();
					this.onExited.OnNext(UniRx.Unit.Default);
				}
			}
			finally
			{
				if (process != null && !runAsync)
				{
					process.Dispose();
				}
			}
		}

		public void Dispose()
		{
			this.onExited.OnCompleted();
		}
	}
}
