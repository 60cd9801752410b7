// Stand-in for the namespace Telvovio.Documents.Interface: GDetGinsesu.Databaze.cs imports it, but uses no type of it.
namespace Telvovio.Documents.Interface
{
	internal static class GJmennyProstor { }
}
