// Stand-in: namespaces that src/ only names in using lines.
namespace Boo { internal class Namespace { } }
namespace Boo.Lang { internal class Namespace { } }
namespace UnityScript { internal class Namespace { } }
namespace UnityEngine.Events { internal class Namespace { } }
namespace UnityEngine.Assertions { internal class Namespace { } }
namespace UnityEngine.Advertisements { internal class Namespace { } }
namespace UnityEngine.Purchasing.Security { internal class Namespace { } }
