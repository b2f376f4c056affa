/*
 * Recolours a UI graphic's vertices by quadrant to make a four-corner gradient. The axis overload
 * maps two colours onto the four corners and calls the four-colour overload. That overload
 * attaches the component and fills colorMap. Start waits until a UnityEngine.UI.Graphic exists on
 * the object and marks its vertices dirty, so the graphic rebuilds and calls ModifyMesh.
 * ModifyMesh reads the triangle stream, sets each vertex's colour from its position relative to
 * the local origin, and writes the stream back.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;

namespace ZennoVik.Behaviours.Effects
{
	//------------------------------------------------------------------------------------------------------------------------------
	public class Gradient : Base, IMeshModifier
	{
		//--------------------------------------------------------------------------------------------------------------------------
		public enum GradientAxis
		{
			TopToBottom,
			BottomToTop,
			LeftToRight,
			RightToLeft,
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public enum VertexPosition
		{
			TopLeft,
			TopRight,
			BottomLeft,
			BottomRight,
		}

		//--------------------------------------------------------------------------------------------------------------------------
		private Dictionary<Gradient.VertexPosition, Color> _colorMap = new Dictionary<VertexPosition, Color>();

		//--------------------------------------------------------------------------------------------------------------------------
		public Gradient() { }

		//--------------------------------------------------------------------------------------------------------------------------
		public Dictionary<Gradient.VertexPosition, Color> colorMap
		{
			get
			{
				return _colorMap;
			}
			set
			{
				if (_colorMap != value)
				{
					_colorMap = value;
				}
			}
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public static Gradient AddComponentTo(ZennoVik.Assemblies.Core.Graphic assembly, GradientAxis gradientAxis, Color color1, Color color2)
		{
			// Remains null only if gradientAxis is not one of the four enum values.
			Gradient gradient = null;

			switch (gradientAxis)
			{
			case GradientAxis.TopToBottom:
				// Example for TopToBottom: both top corners get color1 and both bottom corners get
				// color2. LeftToRight instead gives TL=color1, TR=color2, BL=color1, BR=color2.
				gradient = AddComponentTo(assembly, color1, color1, color2, color2);
				break;
			case GradientAxis.BottomToTop:
				gradient = AddComponentTo(assembly, color2, color2, color1, color1);
				break;
			case GradientAxis.LeftToRight:
				gradient = AddComponentTo(assembly, color1, color2, color1, color2);
				break;
			case GradientAxis.RightToLeft:
				gradient = AddComponentTo(assembly, color2, color1, color2, color1);
				break;
			}

			return gradient;
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public static Gradient AddComponentTo(ZennoVik.Assemblies.Core.Graphic assembly, Color colorTopLeft, Color colorTopRight, Color colorBottomLeft, Color colorBottomRight)
		{
			Gradient gradient = assembly.gameObject.AddComponent<Gradient>();
			gradient.assembly = assembly;
			// All four keys are filled because ModifyMesh indexes the map directly. A replacement
			// map that lacks a key throws once a vertex falls in that quadrant.
			gradient.colorMap = new Dictionary<VertexPosition, Color>
			{
				{ VertexPosition.TopLeft, colorTopLeft },
				{ VertexPosition.TopRight, colorTopRight },
				{ VertexPosition.BottomLeft, colorBottomLeft },
				{ VertexPosition.BottomRight, colorBottomRight },
			};
			return gradient;
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public override IEnumerator Start()
		{
			// Polls once per frame, because the Graphic may be added after this component.
			while (!assembly.gameObject.HasComponent<UnityEngine.UI.Graphic>())
			{
				yield return null;
			}

			// Forces a mesh rebuild so the colours apply without waiting for another change.
			assembly.gameObject.GetComponent<UnityEngine.UI.Graphic>().SetVerticesDirty();

			yield return StartCoroutine(base.Start());
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public void ModifyMesh(Mesh mesh)
		{
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public void ModifyMesh(VertexHelper vertexHelper)
		{
			var vertexList = new List<UIVertex>();
			// The stream is a triangle list, three vertices per triangle with shared corners
			// repeated, which matches the AddUIVertexTriangleStream call below.
			vertexHelper.GetUIVertexStream(vertexList);
			List<UIVertex> _list = new List<UIVertex>();

			foreach (var e in vertexList)
			{
				UIVertex tmpVertex = e;

				// Quadrants are judged against the local origin. A vertex with x or y exactly 0
				// matches no test and keeps its original colour.
				if (e.position.x < 0 && e.position.y > 0)
				{
					tmpVertex.color = colorMap[VertexPosition.TopLeft];
				}

				if (e.position.x > 0 && e.position.y > 0)
				{
					tmpVertex.color = colorMap[VertexPosition.TopRight];
				}

				if (e.position.x < 0 && e.position.y < 0)
				{
					tmpVertex.color = colorMap[VertexPosition.BottomLeft];
				}

				if (e.position.x > 0 && e.position.y < 0)
				{
					tmpVertex.color = colorMap[VertexPosition.BottomRight];
				}

				_list.Add(tmpVertex);
			}

			// The helper is cleared first so the recoloured stream replaces the old geometry
			// instead of being appended.
			vertexHelper.Clear();
			vertexHelper.AddUIVertexTriangleStream(_list);
		}
	}
}
