/*
 * Carries the full array of video items that the mediator pushes to the view.
 */
using SynaptikonFramework.MVC;

namespace Ease.Mediator.Videos.ValueObjects {
	
	public class VideosViewUpdateVO : IViewValueObject {
		
		 public VideoSelectionItemVO[] Videos { get; private set; }

		 public VideosViewUpdateVO(VideoSelectionItemVO[] videos)
		{
			Videos = videos;
		}
	}
}
