// Stands in for the store's billing service; only tests may answer paid.
using UnityEngine;

public interface IStore
{
    // Whether the product was paid.
    bool Purchase(string productId);
}

public class UnpaidStore : IStore
{
    public bool Purchase(string productId)
    {
        Debug.Log("Store asked to buy " + productId);
        return false;
    }
}
