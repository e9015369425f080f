/*
 * Declares a contract for objects exposing a readable and writable name.
 */
using System;

namespace LanvoNex
{
    interface IOBCustomer
    {
        String Name
        {
            get;
            set;
        }

    }
}
