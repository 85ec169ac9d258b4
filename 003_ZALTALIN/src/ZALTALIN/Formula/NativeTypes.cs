// Stand-in: types of the formula engine's native core (a host not rebuilt). Module1 only
// points at them, so they are opaque structs.
namespace ZALTALIN.Formula
{
    internal struct ISVariant
    {
        internal enum Type { REAL, INTEGER, DIGITAL, LIST, REF, REF2 }
    }

    internal struct FactoryFactory
    {
        internal enum Type { OFFLINE, ONLINE, CONFIG }
    }

    internal struct Exception
    {
        internal enum Code { }
    }

    internal struct IExtension { }
}
