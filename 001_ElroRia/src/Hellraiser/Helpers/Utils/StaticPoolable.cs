/*
 * Pools objects per derived type through one static TypedPool for each closed
 * StaticPoolable<TBaseType>. Subclasses expose a static Create that calls CreateInternal and sets
 * fields, and override OnRecycle to reset them. Recycle returns the instance to the pool, where a
 * later Create can hand it out again, so it must not be used afterwards.
 */
namespace ElroRia.Hellraiser.Helpers.Utils
{
  public class ExamplePoolable : StaticPoolable<ExamplePoolable>
  {
    private int myParam;

    public static ExamplePoolable Create(int pParam1)
    {
      var self = CreateInternal<ExamplePoolable>();
      self.myParam = pParam1;
      return self;
    }

    public override StaticPoolable<ExamplePoolable> DeepCopy()
    {
      return Create(myParam);
    }

    protected override void OnRecycle()
    {
      myParam = default(int); // set all values that should be reset
    }
  }

  public class StaticPoolable<TBaseType> where TBaseType : StaticPoolable<TBaseType>
  {
    private bool recycled;

    /// <summary>
    /// Sized for 20 types and 20 objects per type at first; an empty type gets 10 new objects.
    /// </summary>
    private static readonly TypedPool<StaticPoolable<TBaseType>> staticPool = new TypedPool<StaticPoolable<TBaseType>>(
        20, 20, 10);

    protected static T CreateInternal<T>() where T : StaticPoolable<TBaseType>, new()
    {
      var self = staticPool.Get<T>();
      self.recycled = false;
      return self;
    }

    public void Recycle()
    {
      if (recycled)
      {
        return; // ignore if already recycled -- this prevents the item from being pushed on the stack multiple times
      }
      recycled = true;
      OnRecycle();
      staticPool.Recycle(this);
    }

    public override string ToString()
    {
      return GetType() + " (recycled: " + recycled + ")";
    }

    public virtual StaticPoolable<TBaseType> DeepCopy()
    {
      return null;
    }

    protected virtual void OnRecycle()
    {
    }
  }
}
