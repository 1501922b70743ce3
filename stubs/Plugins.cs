// Stand-in for editor plugins that src/ names: SubjectNerd's Reorderable list attribute, and the DOTween
// and MaxGameAnalyticsPlugin namespaces, of which src/ uses nothing but its using lines.
namespace SubjectNerd.Utilities
{
    public class ReorderableAttribute : System.Attribute
    {
    }
}

namespace DG.Tweening
{
}

namespace MaxGameAnalyticsPlugin
{
}
