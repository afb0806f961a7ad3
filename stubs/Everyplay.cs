// Stand-in for the Everyplay recording SDK: a device that records.
public static class Everyplay
{
	public static bool IsRecordingSupported() => true;
}
