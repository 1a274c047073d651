/// <summary>
/// Abstract base that makes each subclass define how it updates a T entity.
/// </summary>
public abstract class ActorInfo<T>
{
	public abstract void Update (T Entity);
}
