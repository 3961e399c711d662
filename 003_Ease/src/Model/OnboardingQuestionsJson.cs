/*
 * Declares an empty model class with no members.
 */
using Newtonsoft.Json;

namespace Ease.Model
{
	public class OnboardingQuestionsJson
	{
	}
}
