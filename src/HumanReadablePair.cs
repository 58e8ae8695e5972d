/*
 * Carries one enum member's boxed value and its display name as filled in by the converter; both
 * start null.
 */
namespace Com.CalvaZa.HumanReadable
{
	public class HumanReadablePair
	{
		#region Properties

		object value = null;
		public object Value
		{
			get { return value; }
			set { this.value = value; }
		}

		string humanReadableName = null;
		public string HumanReadableName
		{
			get { return humanReadableName; }
			set { humanReadableName = value; }
		}
		#endregion
	}
}
