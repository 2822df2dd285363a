// Stand-in for the EtceteraAndroid plug-in: the device's e-mail composer, reported as one line.
using System;

public class EtceteraAndroid
{
	public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML)
	{
		Console.WriteLine("e-mail composer opened: to " + toAddress + ", subject " + subject);
	}
}
