/*
 * BagManager is BagManagerBase closed over itself and adds nothing of its own.
 */
using UnityEngine;

public class BagManager : BagManagerBase<BagManager> {

}
