/*
 * Holds Money, which can be set from separate real and virtual amounts or from a whole Money
 * value.
 */
using Dranera.PocketTroopers.Common;

public interface IHasMoney
{
	Money Money { get; }

	void SetMoney(int real, int @virtual);

	void SetMoney(Money money);
}
