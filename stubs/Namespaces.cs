// Stand-in: namespaces that src/ only names in using lines.
namespace UnityEngine.Assertions { internal class Namespace { } }
namespace UnityEngine.Advertisements { internal class Namespace { } }
namespace UnityEngine.Purchasing.Security { internal class Namespace { } }
