/*
 * Shows an interstitial ad through the inherited base class when this starts, and hides it when
 * destroyed.
 */
using UnityEngine;

using ZucksAdNetworkSDK;

/// <summary>
/// ADFURIKUN_TAG=ZucksAdStartShowInterstitial
/// </summary>
public class ZucksAdStartShowInterstitial : ZucksAdNetworkInterstitial {

	// ここから：広告アレンジ調整用コード

	/* 画面起動時に広告を出したい場合(Interstitial) */
	void Start () {
		ShowInterstitial ();
	}

	/* ゲームを終了したら広告を消す場合(Interstitial) */
	void OnDestroy () {
		HideInterstitial ();
	}

	// ここまで：広告アレンジ調整用コード
    
}
