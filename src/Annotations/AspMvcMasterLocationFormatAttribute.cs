using System;
using System.Diagnostics.CodeAnalysis;

// ReSharper disable CheckNamespace

namespace TVGameLauncherGUI.Annotations
{
	/// <summary>
	/// ASP.NET MVC attribute. Allows disabling inspections for MVC views within a module.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	[SuppressMessage("Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments")]
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mvc")]
	public sealed class AspMvcMasterLocationFormatAttribute : Attribute
	{
		/// <summary>
		/// The argument is not stored; inspections take the format from the assembly's attribute
		/// metadata, so CA1801 is suppressed.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "format")]
		public AspMvcMasterLocationFormatAttribute(string format)
		{
		}
	}
}
