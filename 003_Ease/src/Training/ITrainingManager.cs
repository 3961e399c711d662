/*
 * Contract for reading all trainings, updating their configuration and getting the first free
 * training id.
 */
using System.Threading.Tasks;
using Ease.Training.Model.Configuration;

namespace Ease.Training
{
	public interface ITrainingManager
	{
		Task<TrainingTable[]> GetAllTrainings();

		Task UpdateConfig();

		Task<int> GetFirstFreeTrainingId();
	}
}
