/*
 * Filled by ServerAPI.Send: a transport error or unreadable reply sets only message; a reply with
 * a failing code fills the other fields too.
 */
namespace Garvevik
{
	/// <summary>
	/// サーバー通信のエラー（通信できなかった時や、メンテナンスなどのお知らせ）
	/// </summary>
	public class GarvevikWWWERROR
	{
		public string message = string.Empty;
		public string result_code = string.Empty;
		public bool show_alert;
		public bool url_flg;
		public string url = string.Empty;
		public string url_button = string.Empty;
		public string cancel_button = string.Empty;
	}
}
