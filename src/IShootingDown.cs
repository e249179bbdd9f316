/// <summary>
/// Contract for anything that takes a hit of the given damage through Shot.
/// </summary>
public interface IShootingDown
{
    void Shot(float dmg);
}
