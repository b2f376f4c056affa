/*
 * Scene identifiers: Title and Title_Parent, then the workshop scenes from WorkshopKnead to
 * WorkshopEat, including a separate WorkshopStep_Finish scene.
 */
namespace JalsaTia.Velnedex.Domain.Enumerates
{
	public enum SceneName
	{
		Title,
		Title_Parent,
		WorkshopKnead,
		WorkshopStep,
		WorkshopStep_Finish,
		WorkshopNoodleMachine,
		WorkshopChoiceBowl,
		WorkshopBoil,
		WorkshopTopping,
		WorkshopEat
	}
}
