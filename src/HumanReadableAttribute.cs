using System;

namespace Com.CalvaZa.HumanReadable
{
	/// <summary>
	/// Only enum members are meant to carry this; one resource name per member.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)] 
	public sealed class HumanReadableAttribute : Attribute
	{
		string resourceName = String.Empty;
		/// <summary>
		/// The name is used as a resource key only when "EnumType.Member" is absent.
		/// </summary>
		public HumanReadableAttribute(string resourceName)
		{
			this.resourceName = resourceName;
		}

		#region Properties

		/// <summary>
		/// Returns the name, through which human readable form should be
		/// taken from string table.
		/// </summary>
		public string ResourceName
		{
			get { return resourceName; }
		}

		#endregion
	}
}
