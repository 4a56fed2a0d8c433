// Plain stand-in of the Android share sheet: prints the caption, the message and the image's size.
using System;
using UnityEngine;

public static class AndroidSocialGate {
	public static void StartShareIntent(string caption, string message, string filter) {
		Console.WriteLine("Share sheet: " + caption + " | " + message);
	}

	public static void StartShareIntent(string caption, string message, Texture2D image, string filter) {
		Console.WriteLine("Share sheet: " + caption + " | " + message + " | image " + image.width + "x" + image.height);
	}
}
