/*
 * Serializable public fields for a litigation hold: enabled flag, retention URL, comment and
 * duration text.
 */
using System;

namespace BRARENEX.Worker.Office365.Generic
{
	[Serializable]

	public class LitigationHoldSettings
	{
		public bool LitigationHoldEnabled;
		public string RetentionUrl;
		public string RetentionComment;
		public string LitigationHoldDuration;
	}
}
