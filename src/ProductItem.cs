/*
 * Plain record of a product id with its price and a BuyTime value that is -1 when the constructor
 * gets none.
 */
using UnityEngine;

public class ProductItem
{
    public string Id;

    public float Price;

    public int BuyTime;

    public ProductItem(string id, float price, int time = -1)
    {
        Id = id;
        Price = price;
        BuyTime = time;
    }
}
