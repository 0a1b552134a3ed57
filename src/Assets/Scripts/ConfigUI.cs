/*
 * Pause menu buttons. Restartloading stops any running countdown first, so only one runs at a
 * time. CountDown shows 3, 2, 1 a second apart on real time, which timeScale does not slow,
 * holding OptionPop.backkeyStatus at 3 meanwhile; it ends early if the number object is hidden,
 * else hides it, sets timeScale to 1, resets backkeyStatus to 0 and re-enables the config button.
 * ReturnStageSelect sets timeScale to 1 before loading the stage select.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

/// <summary>
/// ポーズメニュー（OptionPopのCanvasの親）. 再開は3-2-1のカウントダウンの後.
/// </summary>
public class ConfigUI : MonoBehaviour
{
	Coroutine countDown;

	// 再開ボタン
	public void Restartloading ()
	{
		StopCountDown ();
		countDown = StartCoroutine (CountDown ());
	}

	public void StopCountDown ()
	{
		if (countDown != null) {
			StopCoroutine (countDown);
			countDown = null;
		}
	}

	IEnumerator CountDown ()
	{
		OptionPop pop = OptionPop.instance.GetComponent<OptionPop> ();
		Number3 number = pop.Number.GetComponent<Number3> ();
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE (2, 0.7f);
		pop.option.enabled = false;
		OptionPop.backkeyStatus = 3;
		pop.Number.SetActive (true);
		number.Set3 ();
		for (int i = 2; i >= 0; i--) {
			float start = Time.realtimeSinceStartup;
			while (Time.realtimeSinceStartup < start + 1f) {
				if (!pop.Number.activeSelf) {
					yield break;
				}
				yield return null;
			}
			if (i == 2) {
				number.Set2 ();
			} else if (i == 1) {
				number.Set1 ();
			}
		}
		pop.Number.SetActive (false);
		Time.timeScale = 1;
		OptionPop.backkeyStatus = 0;
		pop.configButton.interactable = true;
		countDown = null;
	}

	// ステージ選択へ戻るボタン
	public void ReturnStageSelect ()
	{
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE (2, 0.7f);
		Storeddata.StagePauseBackFlag = true;
		Time.timeScale = 1;
		SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp ();
		Application.LoadLevel ("StgSelectScene");
	}
}
