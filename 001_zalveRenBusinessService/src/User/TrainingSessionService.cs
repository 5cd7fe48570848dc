/*
 * Caches the signed-in user's identity details in the ASP.NET session and returns them as a
 * TrainingSession object. GetCurrentSession compares the cached login with the current request's
 * identity name. When the cache is empty or the login has changed, ReBuildSession looks the user
 * up through UserService, PersonnelService and LocationService and writes every session key again.
 * All keys are read and written through the static properties below, so they need a live
 * HttpContext with session state.
 */
using System.Web;
using zalveRen.Business.Service.Organisation;
using zalveRen.Core.Domain.Organisation;
using zalveRen.Core.WebUser;
using zalveRen.Data;

namespace zalveRen.Business.Service.User
{
    public class TrainingSessionService
    {
        /// <summary>
        /// Only the UserId key is checked, so a rebuild that stores a null user id leaves this true
        /// and the next call rebuilds again.
        /// </summary>
        static bool IsSessionNull
        {
            get { return HttpContext.Current.Session["UserId"] == null; }
        }

        static string userId
        {
            set { HttpContext.Current.Session["UserId"] = value; }
            get { return (string)HttpContext.Current.Session["UserId"]; }
        }

        static string loginName
        {
            set { HttpContext.Current.Session["LoginName"] = value; }
            get { return (string)HttpContext.Current.Session["LoginName"]; }
        }

        static string personnelShortName
        {
            set { HttpContext.Current.Session["PersonnelShortName"] = value; }
            get { return (string)HttpContext.Current.Session["PersonnelShortName"]; }
        }

        static string personnelId
        {
            set { HttpContext.Current.Session["PersonnelId"] = value; }
            get { return (string)HttpContext.Current.Session["PersonnelId"]; }
        }

        static string locationShortName
        {
            set { HttpContext.Current.Session["LocationShortName"] = value; }
            get { return (string)HttpContext.Current.Session["LocationShortName"]; }
        }

        /// <summary>
        /// Unboxed straight from the session, so reading it before ReBuildSession has stored a
        /// value would fail on the cast.
        /// </summary>
        static bool isManager
        {
            set { HttpContext.Current.Session["IsManager"] = value; }
            get { return (bool)HttpContext.Current.Session["IsManager"]; }
        }

        #region public methods

        public static TrainingSession GetCurrentSession()
        {
            TrainingSession trainingSession = new TrainingSession();

            // Rebuilding when the stored login differs from the identity name stops one user's
            // cached details from being served after another signs in on the same session.
            if (IsSessionNull || loginName != HttpContext.Current.User.Identity.Name)
            {
                ReBuildSession();
            }

            trainingSession.LoginName = TrainingSessionService.loginName;
            trainingSession.UserId = TrainingSessionService.userId;
            trainingSession.PersonnelShortName = TrainingSessionService.personnelShortName;
            trainingSession.PersonnelId = TrainingSessionService.personnelId;
            trainingSession.IsManager = TrainingSessionService.isManager;
            trainingSession.LocationShortName = TrainingSessionService.locationShortName;

            return trainingSession;
        }

        #endregion

        #region private methods

        private static void ReBuildSession()
        {
            loginName = HttpContext.Current.User.Identity.Name;

            UserService userService = new UserService();
            userId = userService.GetUserId(HttpContext.Current.User.Identity.Name);

            PersonnelService personnelService = new PersonnelService();
            Personnel currentPersonnel;
            // An empty user id means no user record for this login. Personnel is then matched by
            // domain login, then by email, then by employee number, each using the same identity
            // name and tried only if the previous lookup found nothing.
            if (string.IsNullOrEmpty(userId))
            {
                currentPersonnel = personnelService.GetPersonnelByDomainLogin(HttpContext.Current.User.Identity.Name);

                if (currentPersonnel == null)
                {
                    currentPersonnel = personnelService.GetPersonnelByEmail(HttpContext.Current.User.Identity.Name);
                }

                if (currentPersonnel == null)
                {
                    currentPersonnel = personnelService.GetPersonnelByEmployeeNumber(HttpContext.Current.User.Identity.Name);
                }
            }
            else
            {
                currentPersonnel = personnelService.GetPersonnelByUsername(HttpContext.Current.User.Identity.Name);

            }

            // Personnel fields are reset first so that, when no personnel is found, the session
            // holds empty values and false instead of the previous user's.
            personnelId = "";
            personnelShortName = "";
            isManager = false;
            locationShortName = "";
            if (currentPersonnel == null)
            {
                return;
            }

            personnelId = currentPersonnel.PersonnelId;
            personnelShortName = currentPersonnel.PersonnelShortName;
            isManager = personnelService.IsManager(currentPersonnel.PersonnelId);

            LocationService locationService = new LocationService();
            Location currentLocation = locationService.GetSingleLocation(currentPersonnel.LocationId);
            // The short name comes from a second lookup by the fetched location's own id; a
            // missing location, or one with a null id, gives an empty string.
            if (currentLocation != null
                && currentLocation.LocationId != null)
            {
                locationShortName = locationService.GetSingleLocation(currentLocation.LocationId)?.LocationShortName;
            }
            else
            {
                locationShortName = "";
            }
        }
        #endregion
    }
}
