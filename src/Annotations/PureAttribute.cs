using System;

namespace TVGameLauncherGUI.Annotations
{
	/// <summary>
    /// Indicates that a method does not make any observable state changes.
    /// The same as <code>System.Diagnostics.Contracts.PureAttribute</code>
    /// </summary>
    /// <example><code>
    /// [Pure] int Multiply(int x, int y) { return x * y; }
    /// public void Foo() {
    ///   Multiply(123, 42); // Waring: Return vaule of pure method is not used
    /// }
    /// </code></example>
	[AttributeUsage(AttributeTargets.Method, Inherited = true)]
	public sealed class PureAttribute : Attribute
	{}
}
