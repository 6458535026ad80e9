// Stand-in for the SmartFox client (not the real library): the scripts only name these types and
// call none of their members, so they are empty.
namespace Sfs2X
{
    public class SmartFox { }
}

namespace Sfs2X.Core
{
    public class BaseEvent { }
}

namespace Sfs2X.Entities.Data
{
    public class SFSArray { }
}
