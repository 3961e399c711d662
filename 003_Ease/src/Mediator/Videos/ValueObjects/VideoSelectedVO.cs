/*
 * Wraps the video item the user picked so the view can report it to its mediator.
 */
using SynaptikonFramework.MVC;

namespace Ease.Mediator.Videos.ValueObjects
{
    public class VideoSelectedVO : IViewValueObject
    {
        public VideoSelectionItemVO Video { get; private set; }

        public VideoSelectedVO(VideoSelectionItemVO video)
        {
            Video = video;
        }
    }
}
