/*
 * Declares an empty class with no members, so it holds no behaviour.
 */
using UnityEngine;
using DevelopEngine;

public class AiBase {

}
