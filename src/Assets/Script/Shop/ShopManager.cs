/*
 * Shop instance of the shared bag manager base, with no members of its own.
 */
using UnityEngine;

public class ShopManager : BagManagerBase<ShopManager> {

}
