/*
 * At start, when the parent's SpriteRenderer is on SR_UI, moves this sprite onto SR_UI one sorting
 * order above the parent so it draws in front. Otherwise nothing changes.
 */
using UnityEngine;

public class ObjFhNextSrOv : MonoBehaviour
{
	void Start()
	{
		/////
		///前にいるものがSortingLayer:SR_UIにいる場合のみ、SR_UIに移動して綺麗に描画する
		/////
		bool flagFront = false;
		SpriteRenderer frontSrdr = this.transform.parent.gameObject.GetComponent<SpriteRenderer>();
		if (frontSrdr != null && frontSrdr.sortingLayerName == NameLyr.SR_UI)
		{
			flagFront = true;
		}
		if (flagFront)
		{
			SpriteRenderer tmpSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
			if (tmpSpriteRenderer != null)
			{
				tmpSpriteRenderer.sortingLayerName = NameLyr.SR_UI;

				Renderer tmpRendererFront = this.transform.parent.gameObject.GetComponent<Renderer>();
				Renderer tmpRenderer = this.GetComponent<Renderer>();
				if (tmpRenderer != null && tmpRendererFront != null)
				{
					// For example, a parent at order 5 puts this sprite at 6.
					tmpRenderer.sortingOrder = tmpRendererFront.sortingOrder + 1;
				}
			}
		}
	}
}
