// Stand-in for Telvovio.ControlsLogic.Client.GFileInfoDto (vendor controls logic): the description of a file the user uploads.
namespace Telvovio.ControlsLogic.Client
{
	public class GFileInfoDto
	{
		/// <summary>Jméno nahraného souboru</summary>
		public string FileName { get; set; }
	}
}
