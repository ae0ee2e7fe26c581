/*
 * Formats seconds as mm:ss and drops the hours: 125 and 3725 both give 02:05.
 */
using System;

public class StringUtils
{
	public static string ConvertSecondToTimer(int second)
	{
		TimeSpan t=TimeSpan.FromSeconds(second);
		return string.Format("{0:00}:{1:00}",t.Minutes,t.Seconds);		
	}
}
