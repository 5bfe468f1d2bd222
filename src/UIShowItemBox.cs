/*
 * Declares an empty UIBase screen with no members of its own.
 */
using DevelopEngine;
using UnityEngine;

public class UIShowItemBox : UIBase
{
}
