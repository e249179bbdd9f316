/// <summary>
/// Contract for any component that can start its animation through Play.
/// </summary>
public interface IAnimation
{
    void Play();
}
