/// <summary>
/// Guide step numbers; a GuideStep above LastGuide (16) means the whole guide is finished.
/// </summary>
public enum NewBieGuideStep
{
	MainWindow = 8,
	Property = 11,
	Hero = 13,
	LastGuide = 16
}
