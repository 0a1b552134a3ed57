/*
 * Lazily made single instance that posts text with hashtags and a screenshot through Native.
 */
using System.Linq;

namespace Garvevik
{
	/// <summary>
	/// SNSへの投稿.
	/// </summary>
	public class SNSShare
	{
		static SNSShare instance;

		public static SNSShare GetInstance ()
		{
			if (instance == null) {
				instance = new SNSShare ();
			}
			return instance;
		}

		/// tagsはカンマ区切り. ハッシュタグにして本文につける.
		public void TwitterShareWithScreenshot (string text, string url, string tags)
		{
			// Example: tags "run, ,go" gives "#run #go"; blank entries are dropped.
			string hashTags = string.Join (" ", tags.Split (',').Where (t => t.Trim ().Length > 0).Select (t => "#" + t.Trim ()));
			Native.TweetScreenshot (text + " " + hashTags, url);
		}
	}
}
