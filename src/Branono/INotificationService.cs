/*
 * Contract for notification work: setting typed parameters, subscribing to channels, saving,
 * sending to users whose string parameter matches, and scheduling local notifications and badge
 * updates.
 */
namespace Branono {
	public interface INotificationService {
		void SetString (string paramName, string paramValue);
		void SetInteger (string paramName, int paramValue);
		void SetDate (string paramName, double paramTimestamp);
		void SubscribeChannel (string paramName);
		
		void SendNotificationWhereStringParamEqualsTo (string paramName, string paramValue, string paramMessage, string paramUtm);
		void Save ();
		/// <summary>
		/// Timestamps are doubles, and a local notification is scheduled and cancelled by its
		/// integer id.
		/// </summary>
		void ScheduleLocalNotification (int paramNotificationId, string paramTitle, string paramMessage, string paramUtm, double paramTimestamp, int paramRecurrence);
		void ScheduleBadgeNumberUpdate (int paramNotificationId, int paramValue, double paramTimestamp, int paramRecurrence);
		void CancelLocalNotification(int paramNotificationId);
	}
}
