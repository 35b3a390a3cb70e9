using System;
using System.Diagnostics.CodeAnalysis;

// ReSharper disable CheckNamespace

namespace TVGameLauncherGUI.Annotations
{
	/// <summary>
	/// ASP.NET MVC attribute. Allows disabling Areas inspections.
	/// Use this for MVC areas, currently defined by custom routes.
	/// </summary>
	[AttributeUsage(
		AttributeTargets.Assembly, AllowMultiple = true)]
	[SuppressMessage("Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments")]
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mvc")]
	public sealed class AspMvcAreaMasterLocationFormatAttribute : Attribute
	{
		/// <summary>
		/// The format lives only in the attribute's metadata, where inspections read it. No field
		/// or property keeps it, hence the suppressed CA1801 and CA1019 warnings.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "format")]
		public AspMvcAreaMasterLocationFormatAttribute(string format)
		{
		}
	}
}
