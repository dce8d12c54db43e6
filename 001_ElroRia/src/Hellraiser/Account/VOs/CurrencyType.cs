namespace ElroRia.Hellraiser.Account.VOs
{
    /// <summary>
    /// Balancing ids of the currencies the client handles by name. 1 is the soft currency (gold),
    /// 2 and 3 the hard currencies, 21 the omens and 22 the identify scrolls.
    /// </summary>
    public enum CurrencyType
    {
        SC_CURR = 1,
        SoftCurrency = SC_CURR,
        CHIPS = SC_CURR,
        SC_HARD_1 = 2,
        HC1 = SC_HARD_1,
        GEMS = SC_HARD_1,
        SC_HARD_2 = 3,
        HC2 = SC_HARD_2,
        POINTS = SC_HARD_2,
        SC_PAID_TOKEN = 4,
        SC_FREE_TOKEN = 5,
        SC_ARENA_TOKEN = 6,
        SC_EQUIP_POINTS = 7,
        SC_EQUIP_XP = 8,
        SC_CRAND_XP = 9,
        SC_CLNR_XP = 10,
        SC_ENV_RES = 21,
        SC_ENV_COND = 22
    }
}
