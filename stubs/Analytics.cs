// Stand-in for Google Universal Analytics: an event hit is printed instead of sent.
using System;

public class Analytics
{
	public static readonly Analytics gua = new Analytics();

	public void sendEventHit(string category, string action, string label, int value)
	{
		Console.WriteLine("Analytics: " + category + " / " + action + " / " + label + " / " + value);
	}
}
