/*
 * Places a background sprite layer in parallax with the main camera across the stage. Awake picks
 * the sprite, finds the goal object, scales the layer to the camera size and measures the stage
 * width from the goal's x. It takes the height from the lowest dead-line child, then sets started
 * so that Update runs only after all this. Horizontally, the layer moves linearly from
 * left-aligned to right-aligned as the camera x goes from 0 to stagesize. Middle layers also move
 * vertically the same way as the camera y goes from 0 to stageheight.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StageBackground : MonoBehaviour
{
	float stagesize = 0.0f;
	public float stageheight;
	public float bgsize = 60.5f;
	public float bgheight = 21.6f;
	public bool isMiddle = false;
    public List<Sprite> backgrounds;
	public Transform goal;
	public Transform player;

    private float offsetH;
    private bool started;

    void Awake ()
    {
        if (!isMiddle) {
            // StageNum starts at 1, so stage 1 uses backgrounds[0].
            transform.GetChild(0).GetComponent<SpriteRenderer> ().sprite = backgrounds[AssemblyCSharp.Storeddata.StageNum - 1];
        }

        //StageGoalを発見
        goal = GameObject.Find ("ShipHontai").transform;

        //Zoom対応（横）
        transform.localScale = new Vector3 (Camera.main.orthographicSize / 10.8f, Camera.main.orthographicSize / 10.8f, 1);

        //ステージ全体の長さを計算
        stagesize = goal.position.x;
    
    //ステージ全体の高さを計算
        for(int i = 0; i < Camera.main.GetComponent<CameraMove>().deadLine.childCount; i++) {
            // The result is the minimum of stageheight's inspector value and every dead-line
            // child's y.
            stageheight = Mathf.Min (Camera.main.GetComponent<CameraMove>().deadLine.GetChild(i).transform.position.y, stageheight);
        }

        if (isMiddle) {
            // Middle layers take their width from the repeat count: 57.6 times widthR.
            bgsize = 57.6f * transform.GetChild(0).GetComponent<MiddlegroundRepeat>().widthR;
        }
        
        // Sizes follow the zoom scale: with orthographicSize 21.6 the scale is 2, so a bgsize of
        // 60.5 becomes 121.
        bgsize *= transform.localScale.x;
        bgheight *= transform.localScale.x;

        // Half of the extra height beyond 21.6, times the scale; it is zero when bgheight is 21.6
        // before scaling.
        offsetH = (bgheight - 21.6f) / 2.0f * transform.localScale.x;
        started = true;
    }

	// Update is called once per frame
	void Update ()
	{
	if(!started) return;

        // With half view width w, at camera x 0 the centre is bgsize/2 - w, so the layer's left
        // edge meets the view's left edge. At camera x stagesize, the right edges meet.
        transform.position = new Vector3((bgsize / 2- Camera.main.orthographicSize * Screen.width / Screen.height) * (1 - Camera.main.transform.position.x / stagesize)
		                                 +(stagesize + Camera.main.orthographicSize * Screen.width / Screen.height - bgsize / 2) * Camera.main.transform.position.x / stagesize,
		                                 Camera.main.transform.position.y,
		                                 0);

		// Overrides the position just set, keeping the same x and replacing the camera-following y
		// with a parallax y.
		if(isMiddle){
			//Main Cameraから距離を演算
			transform.position = new Vector3((bgsize / 2 - Camera.main.orthographicSize * Screen.width / Screen.height) * (1 - Camera.main.transform.position.x / stagesize)
                                                +(stagesize + Camera.main.orthographicSize * Screen.width / Screen.height - bgsize / 2) * Camera.main.transform.position.x / stagesize,
                                             -(bgheight / 2 + offsetH - Camera.main.orthographicSize) * (1 - Camera.main.transform.position.y / stageheight)
                                                +(stageheight + Camera.main.orthographicSize + offsetH / 2 - bgheight / 2) *Camera.main.transform.position.y / stageheight,
												0);
		}
	}
}
