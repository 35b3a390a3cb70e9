using System;

// ReSharper disable CheckNamespace
namespace TVGameLauncherGUI.Annotations
{
	/// <summary>
	/// Indicates that a parameter is a delegate or enumerable that is fully handled
	/// while the annotated method is executing.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter, Inherited = true)]
	public sealed class InstantHandleAttribute : Attribute
	{}
}
