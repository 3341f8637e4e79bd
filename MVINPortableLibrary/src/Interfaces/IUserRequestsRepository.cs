/*
 * Contract for stored user requests with listing, insert and update. InsertedCallBack exposes a
 * string-to-bool callback, and HasUnprocessedRequest answers with a flag.
 */
using MVINPortableLibrary.Model;
using System;
using System.Collections.Generic;

namespace MVINPortableLibrary.Interfaces
{
    public interface IUserRequestsRepository
    {
        List<UserRequest> GetAll();
        void Insert(UserRequest request);
        Func<string, bool> InsertedCallBack { get; }
        bool HasUnprocessedRequest();

        void Update(UserRequest request);
    }
}
