/*
 * Animates the title scenery. On display it creates the main car, places a starting set of moving
 * images, then runs four spawner sequences that add images while spawning is allowed. Every image
 * is parented to this panel and tracked in a list for its type. Stop turns spawning off, stops and
 * forgets every tracked image, and sends the main car right or left.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assemblies.Pavilion05.Title
{
    public class BackgroundMoving : ZennoVik.Assemblies.Core.Rect
    {
		/// <summary>
		/// Cleared only by Stop; each spawner stops its own sequence the next time it sees false.
		/// </summary>
		bool isSpawnable = true;

		List<ImgCar> carList = new List<ImgCar>();
		List<ImgMoving1> moving1List = new List<ImgMoving1>();
		List<ImgMoving2> moving2List = new List<ImgMoving2>();
		List<ImgCloud> cloudList = new List<ImgCloud>();

		/// <summary>
		/// Created in Perform, so Stop depends on Perform having run.
		/// </summary>
		ImgCarMain imgCarMain;

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			imgCarMain = Instantiate<ImgCarMain>();

			InitSpawn();

			//ランダムで画像を生成
			sequence.InitOrLoad("Moving1Spawner", true).Add(() =>
			{
				if (isSpawnable)
				{
					var img = Instantiate<ImgMoving1>();
					img.parent = this;
					moving1List.Add(img);
				}
				else
				{
					sequence.Load("Moving1Spawner").StopImmediately();
				}
			})
			.Wait(Random.Range(2f,4f))
			.Run();
			sequence.InitOrLoad("Moving2Spawner", true).Add(() =>
			{
				if (isSpawnable)
				{
					var img = Instantiate<ImgMoving2>();
					img.parent = this;
					moving2List.Add(img);
				}
				else
				{
					sequence.Load("Moving2Spawner").StopImmediately();
				}
			})
			.Wait(Random.Range(2f, 4f))
			.Run();
			sequence.InitOrLoad("CarSpawner", true).Add(() =>
			{
				if (isSpawnable)
				{
					var img = Instantiate<ImgCar>();
					img.parent = this;
					carList.Add(img);
				}
				else
				{
					sequence.Load("CarSpawner").StopImmediately();
				}
			})
			.Wait(Random.Range(2f, 4f))
			.Run();
			sequence.InitOrLoad("CloudSpawner", true).Add(() =>
			{
				if (isSpawnable)
				{
					var img = Instantiate<ImgCloud>();
					img.parent = this;
					cloudList.Add(img);
				}
				else
				{
					sequence.Load("CloudSpawner").StopImmediately();
				}
			})
			.Wait(Random.Range(5f, 10f))
			.Run();
		}

		void InitSpawn()
		{
			//両端に配置
			for (int side = -1; side <= 1; side += 2)
			{
				var img = Instantiate<ImgMoving1>();
				img.position = new Vector2(-750f * side, img.position.y);
				img.parent = this;
				moving1List.Add(img);
			}

			for (int side = -1; side <= 1; side += 2)
			{
				var img = Instantiate<ImgMoving2>();
				img.position = new Vector2(-750f * side, img.position.y);
				img.parent = this;
				moving2List.Add(img);
			}
			
			for (int side = -1; side <= 1; side += 2)
			{
				var img = Instantiate<ImgCar>();
				img.position = new Vector2(-600f * side, img.position.y);
				img.parent = this;
				carList.Add(img);
			}

			//雲は少し多めに
			for (int side = -1; side <= 1;side ++)
			{
				var img = Instantiate<ImgCloud>();
				img.position = new Vector2(-800f * side, img.position.y);
				img.parent = this;
				cloudList.Add(img);
			}
		}

		/// <summary>
		/// Drops a cloud from tracking; the overloads below do the same for the other types, and an
		/// item that is not tracked leaves the list unchanged.
		/// </summary>
		public void RemoveAtList(ImgCloud imgCloud)
		{
			cloudList.Remove(imgCloud);
		}

		public void RemoveAtList(ImgMoving1 imgMoving1)
		{
			moving1List.Remove(imgMoving1);
		}

		public void RemoveAtList(ImgMoving2 imgMoving2)
		{
			moving2List.Remove(imgMoving2);
		}

		public void RemoveAtList(ImgCar imgCar)
		{
			carList.Remove(imgCar);
		}

		public void Stop(bool doTurn)
		{
			isSpawnable = false;

			//保持されている画像を消す
			foreach (var cloud in cloudList)
			{
				// Null entries are skipped.
				if (cloud != null)
				{
					cloud.Stop();
				}
			}
			foreach (var car in carList)
			{
				if (car != null)
				{
					car.Stop(doTurn);
				}
			}
			foreach (var moving1 in moving1List)
			{
				if (moving1 != null)
				{
					moving1.Stop();
				}
			}
			foreach (var moving2 in moving2List)
			{
				if (moving2 != null)
				{
					moving2.Stop();
				}
			}

			// Clearing after the loops means a second Stop only moves the main car again.
			cloudList.Clear();
			carList.Clear();
			moving1List.Clear();
			moving2List.Clear();

			// doTurn is passed to each car and also picks the main car's direction: true moves it
			// right, false moves it left.
			if (doTurn)
			{
				imgCarMain.MoveRight();
			}
			else
			{
				imgCarMain.MoveLeft();
			}
		}
	}
}
