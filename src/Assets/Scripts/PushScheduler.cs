/*
 * Keeps a single object alive across scenes that manages local notifications. When the app goes to
 * the background it cancels all pending notifications and schedules one for 72 hours later. When
 * the app resumes it cancels them all. The CyPush component must sit on the same GameObject.
 */
using UnityEngine;
using System;

//プッシュ通知管理
public class PushScheduler : SingletonMonoBehaviour<PushScheduler> {

		//重複していれば破棄し、シーンをまたいで残す
		void Awake () {

			if (this != SingletonMonoBehaviour<PushScheduler>.Instance) {
				Destroy(this.gameObject);
				return;
			}
			
			DontDestroyOnLoad(this.gameObject);
		}

	//どのシーンでもアプリ遷移時に必ず実行する
	public void OnApplicationPause (bool isPause) {

		if(isPause){
			CyPush cyPush = (CyPush)GetComponent("CyPush");
			//ポーズ時起動
			DateTime dtNow = DateTime.UtcNow;

			//通知リストすべてキャンセル
			cyPush.CancelAllLocalNotification();

			cyPush.ScheduleLocalNotification("怪盗少女と共に、夜の街を駆け抜けろ!!", dtNow.AddHours(72), "72h", 3);
		}else{
			//Resume時起動
			//通知リストすべてキャンセル
			CyPush cyPush = (CyPush)GetComponent("CyPush");
			cyPush.CancelAllLocalNotification();


		}
	}

}
