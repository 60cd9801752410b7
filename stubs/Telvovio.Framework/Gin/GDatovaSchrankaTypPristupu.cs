// Stand-in for Telvovio.Gin.Interface.GDatovaSchrankaTypPristupu: how the client logs in to ISDS (the typAut of the mailbox settings).
namespace Telvovio.Gin.Interface
{
	public enum GDatovaSchrankaTypPristupu
	{
		/// <summary>Jméno a heslo</summary>
		WebService = 0,
		/// <summary>Certifikát</summary>
		WebServiceCertifikat = 10,
		/// <summary>Certifikát krajského úřadu</summary>
		WebServiceCertifikatKrajskyUrad = 20,
		/// <summary>Certifikát a jméno s heslem</summary>
		WebServiceSnilCertifikat = 30
	}
}
