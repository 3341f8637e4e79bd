/*
 * Tracks user requests and their status ids in UserRequests, with inserts, status updates and a
 * check for requests still at status 1. InsertedCallBack wraps the insert as a function that
 * records a new request id at status 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;
using Xamarin.Forms;

namespace MVINPortableLibrary.Repository
{
    public class UserRequestsRepository : IUserRequestsRepository
    {
        private readonly SQLiteConnection _sqlConnection;

        public UserRequestsRepository()
        {
            _sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
            _sqlConnection.CreateTable<UserRequest>();
        }

        public List<UserRequest> GetAll()
        {
            return _sqlConnection.Query<UserRequest>("SELECT * FROM [UserRequests]");
        }

        public void Insert(UserRequest request)
        {
            _sqlConnection.Execute(
                $"INSERT INTO UserRequests (UserRequestId, StatusId) VALUES ({request.RequestId},{request.StatusId})");
        }

        public bool HasUnprocessedRequest()
        {
            var requests = GetAll();

            // Loads every row and checks in memory, returning true as soon as one row has StatusId
            // 1.
            return requests.Any(p => p.StatusId == 1);
        }

        public void Update(UserRequest request)
        {
            _sqlConnection.Execute(
                $"UPDATE UserRequests SET StatusId = {request.StatusId} WHERE UserRequestId = {request.RequestId}");
        }

        public Func<string, bool> InsertedCallBack
        {
            get
            {
                // Each read of the property returns a new delegate, which converts the string id
                // with Convert.ToInt32 (throwing on non-numeric text), inserts the request and
                // always reports true.
                return id =>
                {
                    Insert(new MVINPortableLibrary.Model.UserRequest
                    {
                        StatusId = 1,
                        RequestId = Convert.ToInt32(id)
                    });
                    return true;
                };
            }
        }
    }
}
