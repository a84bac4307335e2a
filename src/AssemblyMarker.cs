/// <summary>
/// Empty internal class with no fields, methods or behavior.
/// </summary>
internal class AssemblyMarker {
}
