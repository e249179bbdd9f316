/// <summary>
/// Five daily reward days, Day1 to Day5, followed by a Nope value.
/// </summary>
public enum DailyRewardEnum
{
    Day1,
    Day2,
    Day3,
    Day4,
    Day5,
    Nope,
}
