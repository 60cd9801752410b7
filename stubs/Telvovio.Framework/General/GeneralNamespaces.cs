// Stand-in for the framework namespaces Telvovio.General.Compare, .DataMessage and .IOSupport: parts of GDetGinsesu import them, but use no type of them.
namespace Telvovio.General.Compare
{
	internal static class GJmennyProstor { }
}

namespace Telvovio.General.DataMessage
{
	internal static class GJmennyProstor { }
}

namespace Telvovio.General.IOSupport
{
	internal static class GJmennyProstor { }
}
