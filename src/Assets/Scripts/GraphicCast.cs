using System.Collections.Generic;


namespace UnityEngine.UI
{
		/// <summary>
		/// Visualization is disabled when UI
		/// </summary>
		public class GraphicCast : Graphic
		{
				/// <summary>
				/// Geometry is emptied after the base fill, so nothing is drawn though the Graphic
				/// remains.
				/// </summary>
				protected override void OnFillVBO (List<UIVertex> vbo)
				{
						base.OnFillVBO (vbo);
						vbo.Clear ();
				}

		}
}
