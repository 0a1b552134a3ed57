/*
 * Awake sets the second and fourth SpriteRenderers found under this object to digit sprites for
 * the stage and ministage numbers; the list index equals the digit shown.
 */
using System.Collections.Generic;

using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;

public class StageNameManager : MonoBehaviour
{
    public List<Sprite> numberSprites;

	// Use this for initialization
	void Awake ()
	{
        transform.GetComponentsInChildren<SpriteRenderer>()[1].sprite = numberSprites[Storeddata.StageNum];
        transform.GetComponentsInChildren<SpriteRenderer>()[3].sprite = numberSprites[Storeddata.MinistageNum];
	}
}
