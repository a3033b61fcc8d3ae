// Stand-in for the ELAN local notifications plug-in (the device's notifications): send() gives the
// notification the next ID and keeps it as scheduled, cancelling drops it; both print a line.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ELANNotification : MonoBehaviour
{
	public string title, message;
	public int delay, repetition;
	public int ID;

	public void send()
	{
		ID = ++ELANManager.lastID;
		ELANManager.scheduled[ID] = title + ": " + message + " in " + delay + " s";
		Console.WriteLine("Notification " + ID + " scheduled: " + ELANManager.scheduled[ID]);
	}
}

public static class ELANManager
{
	internal static int lastID;

	// The notifications scheduled on the device, by ID.
	public static readonly Dictionary<int, string> scheduled = new Dictionary<int, string>();

	public static void CancelLocalNotification(int id)
	{
		scheduled.Remove(id);
		Console.WriteLine("Notification " + id + " cancelled");
	}
}
