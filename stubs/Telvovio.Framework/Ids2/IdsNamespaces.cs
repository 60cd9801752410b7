// Stand-in for the namespaces Telvovio.Ids2.Interface.DataSetEx and Telvovio.Ids2.Interface.Reader: GDetGinsesu.Vlastnosti.cs imports them, but uses no type of them.
namespace Telvovio.Ids2.Interface.DataSetEx
{
	internal static class GJmennyProstor { }
}

namespace Telvovio.Ids2.Interface.Reader
{
	internal static class GJmennyProstor { }
}
