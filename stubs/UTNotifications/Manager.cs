// Stand-in for UTNotifications (UTNotifications): nothing is shown; scheduled local notifications
// are kept in a list that can be read.
using System.Collections.Generic;

namespace UTNotifications
{
	public class Manager
	{
		public class ScheduledNotification
		{
			public int id;
			public int triggerInSeconds;
		}

		public static Manager Instance { get; } = new Manager();

		public List<ScheduledNotification> ScheduledNotifications { get; } = new List<ScheduledNotification>();

		public void Initialize(bool willHandleReceivedNotifications)
		{
		}

		/// <summary>
		/// A notification with the id of one already scheduled replaces it.
		/// </summary>
		public void ScheduleNotification(int triggerInSeconds, string title, string text, int id)
		{
			ScheduledNotifications.RemoveAll(n => n.id == id);
			ScheduledNotifications.Add(new ScheduledNotification { id = id, triggerInSeconds = triggerInSeconds });
		}

		public void CancelAllNotifications()
		{
			ScheduledNotifications.Clear();
		}
	}
}
