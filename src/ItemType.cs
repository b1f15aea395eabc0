/// <summary>
/// Three kinds of item, numbered 0 to 2 in declaration order.
/// </summary>
public enum ItemType
{
	Prop,
	Equipment,
	Other
}
