// Stand-in for the tracking SDK (Tracking): keeps and prints each event; nothing is sent.
using System;
using System.Collections.Generic;

public class Tracking
{
    public static Tracking Instance { get; } = new Tracking();

    public readonly List<string> events = new List<string>();

    public void setEvent(string name)
    {
        events.Add(name);
        Console.WriteLine("tracking: " + name);
    }
}
