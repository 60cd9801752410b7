// Stand-in for Telvovio.Ids2.Interface.v3xsd.tDbOwnersArray2: the data boxes ISDS FindDataBox2 answers (the client only passes it on, always empty).
namespace Telvovio.Ids2.Interface.v3xsd
{
	public class tDbOwnersArray2
	{
	}
}
