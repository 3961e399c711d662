/*
 * Names the notification kinds; as a plain enum they number from zero in listed order.
 */
namespace Ease.Mediator.Customisation.ValueObjects
{
    public enum NotificationType
    {
        TrainingReminder,
        ShortExtraSessionReminderPromised,
        ShortExtraSessionReminder,
        GoToBedReminder,
        MiniSessionDailyReminder
    }
}
