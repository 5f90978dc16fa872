// Stand-in for the more-games feed, which is not served here: the newest game is the first <game> of
// the XML file that the environment variable MOREGAMES_XML names, else of stubs/moregames.xml.
using System;
using System.IO;
using System.Xml;

public class LoadXML
{
	public static string newgamename {
		get {
			string file = Environment.GetEnvironmentVariable ("MOREGAMES_XML") ?? Path.Combine (AppContext.BaseDirectory, "stubs", "moregames.xml");
			XmlDocument feed = new XmlDocument ();
			feed.Load (file);
			XmlNode game = feed.SelectSingleNode ("//game");
			return game == null ? "" : game.InnerText;
		}
	}
}
