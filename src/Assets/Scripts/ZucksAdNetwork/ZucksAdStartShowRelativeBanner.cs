/*
 * Shows the inherited banner in its relative placement on start, and hides it when this object is
 * destroyed.
 */
using UnityEngine;
using ZucksAdNetworkSDK;

/// <summary>
/// ADFURIKUN_TAG=ZucksAdStartShowRelativeBanner
/// </summary>
public class ZucksAdStartShowRelativeBanner : ZucksAdNetworkBanner
{

	// ここから：広告アレンジ調整用コード

	/* ゲームを起動したら広告を表示する場合（+アニメーション）(RelativeBanner) */
	void Start () {
		ShowRelative ();
	}

	/* ゲームを終了したら広告を消す場合(RelativeBanner) */
	void OnDestroy () {
		Hide ();
	}
    
	// ここまで：広告アレンジ調整用コード
}
