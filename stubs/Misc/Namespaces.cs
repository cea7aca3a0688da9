// Stand-in for the SimpleJSON library and Bunny83's B83.Unity.Attributes: the files name them only in
// using lines and use nothing from them, so each needs only to exist. (An assembly keeps a namespace
// only if a type is declared in it, hence the internal marker classes.)
namespace SimpleJSON { internal static class NamespaceMarker { } }
namespace B83.Unity.Attributes { internal static class NamespaceMarker { } }
