// Game files import these namespaces without using anything from them; a type keeps each visible.
namespace Framework.LoadScene
{
    internal static class NamespaceDoc
    {
    }
}

namespace Framework.Game
{
    internal static class NamespaceDoc
    {
    }
}
