/*
 * The image that hosts the play, record and delete buttons and switches them together. Perform
 * creates the three buttons after the base Perform finishes. DoActivateAll restarts the background
 * music and enables all three. DoDeactivate stops the music and disables the buttons that do not
 * belong to the info window being shown.
 */
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class BackgroundButtons : Image, IAssemblySprite
	{
		private ButtonPlay buttonPlay;
		private ButtonRecord buttonRecord;
		private ButtonDelete buttonDelete;

		//---------------- Prepare ---------------
		
		public BackgroundButtons ()
		{
		}
		
		public override void Prepare ()
		{
			base.Prepare ();
			
			onPrepareDelegateList.Add (delegate () {
				return true;
			});
		}
	
		//---------------- Perform ---------------
	
		public override IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());
			
			// The buttons exist only once this point is reached, so DoActivateAll or DoDeactivate
			// called before Perform gets here would find null fields.
			buttonPlay = Instantiate<ButtonPlay> ();
			
			buttonRecord = Instantiate<ButtonRecord> ();

			buttonDelete = Instantiate<ButtonDelete> ();
			
		}
		
		public void	DoActivateAll()
		{
			ResourceLoader.instance.PlayBGM ("Pavilion05/VoiceRecord/BGM_PelveZa_backyard", false, 0, -1);
		
			buttonPlay.Activate();
			buttonDelete.Activate();
			buttonRecord.Activate();
		}
		
		public void DoDeactivate(InfoWindow.Type type)
		{
			ResourceLoader.instance.StopBGM();
		
			// Each type leaves its own button usable and deactivates the other two; for example
			// Rec deactivates play and delete. Any other type deactivates nothing, but the music
			// has already stopped.
			switch(type)
			{
				case InfoWindow.Type.Rec:
				buttonPlay.Deactivate();
				buttonDelete.Deactivate();
				break;
				
				case InfoWindow.Type.Play:
				buttonRecord.Deactivate();
				buttonDelete.Deactivate();
				break;
				
				case InfoWindow.Type.Delete:
				buttonPlay.Deactivate();
				buttonRecord.Deactivate();
				break;
			}
		}
	}
}
