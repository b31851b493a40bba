/*
 * Adds no behavior of its own; every purchase step runs through the AndriodShopBase defaults.
 */
using UnityEngine;

public class AndriodGoogleAPI : AndriodShopBase {
}
