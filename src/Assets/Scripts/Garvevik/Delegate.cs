namespace Garvevik
{
	/// <summary>
	/// Facebook feedのコールバック.
	/// </summary>
    public delegate void OnFacebookFeed(string param);
	/// <summary>
	/// SNSに投稿処理のコールバック.
	/// </summary>
    internal delegate void SNSShareDelegate();
}
