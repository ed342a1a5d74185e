namespace UDPWiFi
{
	//// Delegate of the form's handler that shows a step in the log
	public delegate void CsetcontrolHandler(string type, int index, string texttitle);

	//// Hands the protocol steps of the background thread on to the main form
	public class Cchagemainform
	{
		public CsetcontrolHandler setcontrol;

		public void dochange(string type, int index, string texttitle)
		{
			setcontrol(type, index, texttitle);
		}
	}
}
