/*
 * Event payload with one public flag, UploadImmediately, which is false unless set.
 */
using uFrame.Attributes;
using UnityEngine;

namespace RenleDor.AEX
{
    public class TII_UploadDataBase 
    {
        public bool UploadImmediately;
    }
}
