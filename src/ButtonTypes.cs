/*
 * Button kinds, with NotDefined as the zero default, then Previous and Next.
 */
using UnityEngine;

public enum ButtonTypes
{
    NotDefined,
    Previous,
    Next
}
