namespace Ixdezo.Common
{
    /// <summary>
    /// Name of a subtree in an IniTree. A distinct type, so that tree[section] gives the subtree
    /// while tree[string] gives a value.
    /// </summary>
    public sealed class Section
    {
        public Section(string name) { Name = name; }

        public string Name { get; }

        public static implicit operator Section(string name) => name == null ? null : new Section(name);
    }
}
