using UnityEngine;
using ZucksAdNetworkSDK;

/// <summary>
/// ADFURIKUN_TAG=ZucksAdStartShowBanner
/// </summary>
public class ZucksAdStartShowBanner : ZucksAdNetworkBanner
{

	// ここから：広告アレンジ調整用コード

    /* ゲームを起動したら広告を表示する場合（+アニメーション）(Banner) */
	void Start () {
		// The banner lives as long as this object: shown on Start, hidden on destroy.
		Show ();
	}

	/* ゲームを終了したら広告を消す場合(Banner) */
	void OnDestroy () {
		Hide ();
	}

	// ここまで：広告アレンジ調整用コード
}
