/*
 * On each left mouse press, spawns a copy of PrefabEffect at the pointer, 5 units in front of the
 * main camera. It tints the copy's particles with ParticleColor and destroys the copy after 10.3
 * seconds.
 */
using UnityEngine;

public class TapScript : MonoBehaviour {
	float posZ = 5f;
	Vector3 position;
	Vector3 WorldPosition;
	public GameObject PrefabEffect;
	public Color ParticleColor;
	public string SotringLayerName;
	public int SotringOrder;
	float effectDurtion = 10.3f;

	// Use this for initialization
	void Start () {
		PrefabEffect.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0))
		{
			Vector3 position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, posZ));
			GameObject particleLevelEffect = Instantiate(PrefabEffect, position, Quaternion.identity) as GameObject;
			particleLevelEffect.GetComponent<ParticleSystem>().startColor = ParticleColor;
			Destroy(particleLevelEffect, effectDurtion);
		}
	}
	}
