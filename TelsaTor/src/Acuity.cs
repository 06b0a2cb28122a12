using System;
using System.Collections.Generic;
using System.Linq;

namespace TelsaTor
{
    /// <summary>
    /// This outer type has no members of its own and only groups the nested models. The nested
    /// types are public, so they are referred to as Acuity.User, Acuity.Punch and so on.
    /// </summary>
    class Acuity
    {
        #region Search and List Models
        /* ------------------------------------------------------------------------------------------------------------- 
         * These are the models I use to list records for a user.
         * They are basically result headers with several fields that most people use.
         * The root class may return a list of "users" or a list of "punches" and these are the models for those
         * fields.
         * ------------------------------------------------------------------------------------------------------------- */
        public class ResultHeader<T>
        {
            /// <summary>
            /// Offset and Total describe paging. When Total is larger than Offset plus
            /// Results.Count, more pages remain.
            /// </summary>
            public int Offset { get; set; }
            public int Total { get; set; }
            /// <summary>
            /// This stays null unless it is set or filled by deserialization, so callers should
            /// check it before enumerating an empty or failed response.
            /// </summary>
            public List<T> Results { get; set; }
            public Dictionary<string, string> Meta { get; set; }
            public string ResponseStatus { get; set; }
        }
        public class User
        {
            public int Id { get; set; }
            public int OrganizationId { get; set; }
            public string Timezone { get; set; }
            public string EmployeeNumber { get; set; }
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string FullName { get; set; }
            public string BadgeNumber { get; set; }
            public string Status { get; set; }
        }
        public class PunchListQueryModel
        {
            public int Id { get; set; }
            public int UserId { get; set; }
            public string UserFirstName { get; set; }
            public string UserLastName { get; set; }
            public string UserFullName { get; set; }
            public int UserOrganizationId { get; set; }
            /// <summary>
            /// These ids are nullable, so null means no value rather than 0. UserOrganizationId
            /// above is a plain int, which means a missing organization reads as 0.
            /// </summary>
            public Nullable<int> UserSiteId { get; set; }
            public Nullable<int> UserManagerId { get; set; }
            public string UserBadgeNumber { get; set; }
            public string UserEmployeeNumber { get; set; }
            public string UserTimezone { get; set; }

            /// <summary>
            /// Use this field for displaying the punch datetime to the user in a readable string in their native time zone indicated by the user's TimeZone property.
            /// This property is of the format: MM/dd/yyyy hh:mm tt (e.g., 01/06/2014 05:36 PM).
            /// </summary>
            public string PunchDateTime { get; set; }

            /// <summary>
            /// This property exists to keep track of the exact client UTC time that the punch was recorded.  Use this field for calculations or as a sortable
            /// field to ensure deterministic results.  This property is of the format: MM/dd/yyyy HH:mm:ss (e.g. 07/21/2015 12:03:09).
            /// </summary>
            public string PunchDateTimeUtc { get; set; }

            public string PunchType { get; set; }
            /// <summary>
            /// This is nullable so a punch with no session can be told apart from a session id of
            /// 0. The other Session* strings would then be expected to be null.
            /// </summary>
            public Nullable<int> SessionId { get; set; }
            public string SessionTo { get; set; }
            public string SessionFrom { get; set; }
            public string SessionCommunicationChannel { get; set; }
            public string SessionStatus { get; set; }

            /// <summary>
            /// Use this field for displaying the session's start datetime to the user in a readable string in their native time zone indicated by the user's TimeZone property.
            /// This property is of the format: MM/dd/yyyy hh:mm tt (e.g., 01/06/2014 05:36 PM).  Typically you would use this field for configuration screens where the user
            /// may need to edit dates.
            /// </summary>
            public string SessionStartTime { get; set; }

            /// <summary>
            /// This property exists to keep track of the exact client UTC time that the session started.  Use this field for calculations or an as an sortable
            /// field to ensure deterministic results.  This property is of the format: MM/dd/yyyy HH:mm:ss (e.g. 07/21/2015 12:03:09).
            /// </summary>
            public string SessionStartTimeUtc { get; set; }

            /// <summary>
            /// Use this field for displaying the session's last interaction datetime to the user in a readable string in their native time zone indicated by the user's TimeZone property.
            /// It is assumed that this field matches the session's end time discluding certailn edge cases.  Typically you would use this field for configuration screens where the user
            /// may need to edit dates.  This property is of the format: MM/dd/yyyy hh:mm tt (e.g., 01/06/2014 05:36 PM).
            /// </summary>
            public string SessionLastInteraction { get; set; }

            /// <summary>
            /// A convenience property that is in UTC format without any of the string operations that may have to be applied to the standard session date/time fields.  
            /// Use this property for filtering and for calculations.  This property is of the format: MM/dd/yyyy HH:mm:ss (e.g. 07/21/2015 12:03:09).
            /// </summary>
            public string SessionLastInteractionUtc { get; set; }
            /// <summary>
            /// These end-time strings have no format noted. Parse them only after confirming which
            /// of the two formats documented above they follow.
            /// </summary>
            public string SessionEndTime { get; set; }
            public string SessionEndTimeUtc { get; set; }
            public string SessionEnteredBadgeNumber { get; set; }
            /// <summary>
            /// Attempt counts are plain ints, so a missing count reads as 0, the same as zero
            /// attempts.
            /// </summary>
            public int SessionBadgeAttempts { get; set; }
            public string SessionEnteredPin { get; set; }
            public int SessionPinAttempts { get; set; }
        }
        #endregion

        public class Punch
        {
            public int Id { get; set; }

            public int UserId { get; set; }
            /// <summary>
            /// Both UserId and the nested User are held here, and nothing keeps them in sync. If
            /// User is present and its Id differs from UserId, the two disagree.
            /// </summary>
            public User User { get; set; }
            public string PunchDateTime { get; set; }
            public string PunchDateTimeUtc { get; set; }
            public string PunchType { get; set; }
            /// <summary>
            /// A punch may carry no session, so check this reference for null before reading from
            /// it. PunchListQueryModel shows the same case through a nullable SessionId.
            /// </summary>
            public Session Session { get; set; }

        }
        public class Session
        {
            public int Id { get; set; }
            public string CommunicationChannel { get; set; }
            public string Status { get; set; }
            public string State { get; set; }
            public string SelectedLanguageCode { get; set; }
            public string StartTime { get; set; }
            public string StartTimeUtc { get; set; }
            public string LastInteraction { get; set; }
            public string LastInteractionUtc { get; set; }
            public string EndTime { get; set; }
            /// <summary>
            /// Unlike every other time on these models, this is a DateTime rather than a string.
            /// Because it is not nullable, a session with no end time is left at default(DateTime),
            /// DateTime.MinValue, and not null. Code that checks whether a session has ended must
            /// test for that value.
            /// </summary>
            public DateTime EndTimeUtc { get; set; }
            public string From { get; set; }
            public int UserId { get; set; }
            public string To { get; set; }
            public int EndpointProfileId { get; set; }
            public string EnteredBadgeNumber { get; set; }
            public int BadgeAttempts { get; set; }
            public int PinAttempts { get; set; }

            public string CallSid { get; set; }

            public string CallStatus { get; set; }

            public int Duration { get; set; }

            /// <summary>
            /// This is a double, so sums of prices can show binary rounding; round before
            /// displaying or comparing amounts.
            /// </summary>
            public double Price { get; set; }

            public string Uri { get; set; }

            /// <summary>
            /// The session points back to its punch by id, while Punch holds the Session object.
            /// Neither side enforces that the two links match.
            /// </summary>
            public int PunchId { get; set; }

        }

        /* -------------------------------------------------------------------
         * This section holds the models required for User Reconciliation
         * ------------------------------------------------------------------- */
        public class CreateUserReconciliation
        {
            public CreateUserReconciliation()
            {
                // The list is created here so records can be added straight after construction
                // without a null check. A deserializer or caller may still assign null to it
                // afterwards.
                this.UserReconciliationRecords = new List<CreateUserReconciliationRecord>();
            }

            /// <summary>
            /// The Id of the organization for which to maintain the new reconciliation record.
            /// </summary>
            public int OrganizationId { get; set; }

            /// <summary>
            /// The name of the reconciliation.
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// Turns on auto-deactivation for users with duplicate badge numbers - only available on the PUT verb.
            /// </summary>
            public bool DeactivateDuplicateBadgeNumbers { get; set; }

            /// <summary>
            /// Turns on auto-deactivation for users omitted from the import- only available on the PUT verb.
            /// </summary>
            public bool DeactivateOmittedUsers { get; set; }

            /// <summary>
            /// The URL to which to POST a link to the UI for the user reconcilation UI.
            /// </summary>
            public string PostProcessingCallbackUrl { get; set; }

            /// <summary>
            /// The email address of the individual who wants to receive an email of the results.
            /// </summary>
            public string PostProcessingResultsToEmail { get; set; }

            /// <summary>
            /// "Pending" is the current status of this reconciliation record.
            /// </summary>
            public string Status { get; set; }

            public List<CreateUserReconciliationRecord> UserReconciliationRecords { get; set; }


            /// <summary>
            /// The upper-case property names are used as they stand. With serializers that map
            /// property names directly, renaming one changes the field name in the request.
            /// </summary>
            public class CreateUserReconciliationRecord
            {
                /// <summary>
                /// The employee number of the user to reconcile.
                /// </summary>
                public string EMPLOYEENUMBER { get; set; }
                /// <summary>
                /// The reference is the field you will use to look up a user at the end of the reconciliation process.  The only field you define here is options in the UI.
                /// </summary>
                public string REFERENCE { get; set; }
                /// <summary>
                /// The site name of the user to reconcile.
                /// </summary>
                public string SITENAME { get; set; }
                /// <summary>
                /// The first name of the user to reconcile.
                /// </summary>
                public string FIRSTNAME { get; set; }

                /// <summary>
                /// The last name of the user to reconcile.
                /// </summary>
                public string LASTNAME { get; set; }

                /// <summary>
                /// The badge number of the user to reconcile.
                /// </summary>
                public string BADGENUMBER { get; set; }

                /// <summary>
                /// The pin number of the user to reconcile.
                /// </summary>
                public string PINNUMBER { get; set; }
            }
        }
    }
}
