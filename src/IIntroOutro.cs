/// <summary>
/// Contract for objects with an intro and an outro, each returning a float, plus Skip.
/// </summary>
public interface IIntroOutro
{
    float Intro();
    float Outro();
    void Skip();
}
