using System.Collections.Generic;
using System.Linq;

public class GiftShopConfig
{
    public static GiftShopConfig instance = new GiftShopConfig();
    public List<GiftItemConfigInstanceCSV> _Gifts;

    // Resources/gifts.csv: a header, then id,type,spirit,revive,seead a line.
    public void LoadConfig()
    {
        _Gifts = new List<GiftItemConfigInstanceCSV>();
        foreach (string line in ResourceTable.Lines("gifts").Skip(1))
        {
            int[] f = line.Split(',').Select(int.Parse).ToArray();
            _Gifts.Add(new GiftItemConfigInstanceCSV { id = f[0], type = f[1], money = new GiftMoney { spirit = f[2], revive = f[3], seead = f[4] } });
        }
    }
}

public class GiftItemConfigInstanceCSV
{
    public int id, type;
    public GiftMoney money;
}

// What a gift gives, and how many ads pay for it.
public class GiftMoney
{
    public int spirit, revive, seead;
}
