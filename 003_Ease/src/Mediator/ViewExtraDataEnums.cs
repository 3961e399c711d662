/*
 * Groups the keys used to pass extra data to particular views, with one nested enum per view; each
 * member carries an EnumMember name that serializers honouring that attribute write in place of
 * the C# member name.
 */
using System.Runtime.Serialization;

namespace Ease.Mediator
{
	public class ViewExtraDataEnums
	{

		public enum DashboardViewExtraData
		{
			[EnumMember(Value = "none")]
			None,
			[EnumMember(Value = "loadTraining")]
			LoadTraining,
			[EnumMember(Value = "trainingType")]
			TrainingType,
			[EnumMember(Value = "goToTheStore")]
			GoToTheStore,
			[EnumMember(Value = "newUser")]
			NewUser,
			[EnumMember(Value = "continueOnboarding")]
			ContinueOnboarding,
            [EnumMember(Value = "scrollToProgress")]
            ScrollToProgress,
            [EnumMember(Value = "appStarted")]
            AppStarted,
            [EnumMember(Value = "reset")]
            Reset,
            [EnumMember(Value = "showCourseSettings")]
            ShowCourseSettings,
			[EnumMember(Value = "showBridgeMessage")]
			ShowBridgeMessage, 
            [EnumMember(Value = "startMiniSession")]
            StartMiniSession,
            [EnumMember(Value = "showHealthKitOptions")]
            ShowHealthKitOptions,
            [EnumMember(Value = "gradientColor")]
            GradientColor,
            /// <summary>
            /// These three members serialize without the ExtraInfo_ prefix and start with a capital
            /// letter, unlike the camel-case names above, so string lookups must use exactly
            /// 'TrainingPicture', 'TrainingColor' and 'TrainingTitle'.
            /// </summary>
            [EnumMember(Value = "TrainingPicture")]
            ExtraInfo_TrainingPicture,
            [EnumMember(Value = "TrainingColor")]
            ExtraInfo_TrainingColor,
            [EnumMember(Value = "TrainingTitle")]
            ExtraInfo_TrainingTitle
		};

		public enum VideoPlayerViewExtraData
		{
			[EnumMember(Value = "videoFile")]
			videoFile,
			[EnumMember(Value = "closeButton")]
			CloseButton,
		};

		public enum VebViewerViewExtraData
		{
			[EnumMember(Value = "url")]
			URL,
            [EnumMember(Value = "title")]
            Title
		};
	}
}
