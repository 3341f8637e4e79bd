/*
 * Contract listing currencies; it takes no filter or language argument.
 */
using MVINPortableLibrary.Model;
using System.Collections.Generic;

namespace MVINPortableLibrary.Interfaces
{
    public interface ICurrencyRepository
    {
        List<Currencies> GetCurrencies();
    }
}
