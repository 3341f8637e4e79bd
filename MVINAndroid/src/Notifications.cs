/*
 * Shows a dialog for a pending request and, if the user picks download, replaces the locally
 * stored vehicle data with the data the server returns for the current request and user. The
 * download button runs DownloadVehicleData on a background task; success or failure both end by
 * calling Finish and starting ImapActivity. DownloadVehicleData clears the local tables first,
 * then fetches one RequestModel and fills images, area coordinates, articles, criteria and
 * translations from it. The dialog and loading bar use Forms.Context, while activities are started
 * through the context passed to the constructor.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Widget;
using Core.Helpers;
using Core.Model;
using MVINAndroid.Activity;
using MVINPortableLibrary;
using MVINPortableLibrary.Helpers;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using Xamarin.Forms;
using ToastLength = Android.Widget.ToastLength;

namespace MVINAndroid
{
    public class Notifications : BaseAndroidActivity
    {
        readonly Context _context;
        /// <summary>
        /// Reset to zero by DownloadVehicleData and raised by CheckDownloadFinish, which completes
        /// only once it exceeds 2, i.e. on the third call.
        /// </summary>
        private int _finished;

        /// <summary>
        /// The stored context is used only to build the intent for ImapActivity and start it.
        /// </summary>
        public Notifications(Context context)
        {
            _context = context;
        }

        public void PendingRequestDialog (string title, string message)
        {
            var builder = new AlertDialog.Builder(Forms.Context);

            var alert = builder.Create();
            alert.SetTitle(title);

            alert.SetButton(TranslationService.Translate("btnDownload") , (sender, e) =>
            {
                // Task.Run lets the click handler return while the download and its repository
                // work run off the UI thread.
                Task.Run(() =>
                {
                    try
                    {
                        DownloadVehicleData();
                    }
                    catch (Exception)
                    {
                        // Any exception, from the server call or from a First call finding no
                        // matching item, ends here: the translated error text is stored in
                        // StaticHelper.MessageToShow before ImapActivity is opened.
                        Finish();
                        StaticHelper.MessageToShow =
                          ObjectFactory.TranslationService.TranslateDot("msgErrorServerCommunication");
                        var intent = new Intent(_context, typeof(ImapActivity));
                        _context.StartActivity(intent);
                    }
                    
                });
            });

            alert.SetButton2(TranslationService.Translate("btnLater") , (sender, e) =>
            {
                // Only closes the dialog; HasPendingRequest is left set, so the request stays
                // pending.
                alert.Dismiss();
            });

            alert.SetMessage(message);
            alert.Show();
        }

        public void DownloadVehicleData()
        {
            InitializeLoadingBar(Forms.Context);
            _finished = 0;
            var vehicleArticleCriteriaRepository = ObjectFactory.VehicleArticleCriteriaRepository;
            var kritNrTranslationRepository = ObjectFactory.KritNrTranslationRepository;
            var kritWertTranslationRepository = ObjectFactory.KritWertTranslationRepository;

            // Local data is deleted before the server is asked, so a failed request leaves these
            // tables empty rather than holding the old data.
            vehicleArticleCriteriaRepository.DeleteAll();
            kritNrTranslationRepository.DeleteAll();
            kritWertTranslationRepository.DeleteAll();
            VehicleArticlesRepository.DeleteAllVehicleArticles();
            BasketRepository.EmptyBasket(false);

            var server = new MvinConnectClient();
            // The query carries StaticHelper.RequestId and the current user's Guid; the whole
            // response is read into one RequestModel.
            var request = server.GetMvinResult<RequestModel>(string.Format("/Api/Imap/GetRequestData?identificationRequestId={0}&userId={1}", StaticHelper.RequestId, StaticHelper.CurrentUser.UserGuid), RequestType.GetType, null);

            // An image is stored only when none is stored yet for its vehicle group, so images
            // already saved are kept; each First throws if the response has no image with position
            // -1 (or -2 below).
            if (string.IsNullOrEmpty(ImapVehicleImagesRepository.VehiclePictureBase64(request.VehicleImages.First(p => p.ImapPositionId == -1).ImapVehicleGroupId)))
            {
                ImapVehicleImagesRepository.InsertVehicleImage(request.VehicleImages.First(p => p.ImapPositionId == -1).ImapVehicleGroupId,
                                      request.VehicleImages.First(p => p.ImapPositionId == -1).Image);
            }

            if (string.IsNullOrEmpty(ImapVehicleImagesRepository.VehiclePictureBase64(request.VehicleImages.First(p => p.ImapPositionId == -2).ImapVehicleGroupId)))
            {
                ImapVehicleImagesRepository.InsertVehicleImage(request.VehicleImages.First(p => p.ImapPositionId == -2).ImapVehicleGroupId,
                                      request.VehicleImages.First(p => p.ImapPositionId == -2).Image);
            }

            // The user's current and back vehicle are set from the group ids of the position -1
            // and -2 images.
            UserRepository.UpdateUserCurrentVehicle(request.VehicleImages.First(p => p.ImapPositionId == -1).ImapVehicleGroupId);
            UserRepository.UpdateUserCurrentBackVehicle(request.VehicleImages.First(p => p.ImapPositionId == -2).ImapVehicleGroupId);

            var coordsFront = request.ImapVehicleImageAreases.Where(p => p.ImapPositionId == -1).ToList();
            var coordsBack = request.ImapVehicleImageAreases.Where(p => p.ImapPositionId == -2).ToList();

            // Only the group of the first position -1 area is checked, and that one check decides
            // whether the areas of both positions are inserted.
            if (!ImapVehicleImageAreasRepository.GetCoordinates(coordsFront.First().ImapVehicleGroupId).Any())
            {
                foreach (var area in coordsFront)
                {
                    ImapVehicleImageAreasRepository.InsertCoordinates(area.ImapVehicleGroupId, area.ImapPositionId, area.SortNr, area.ImapRegionId, area.Shape, area.Coordinates);
                }
                foreach (var area in coordsBack)
                {
                    ImapVehicleImageAreasRepository.InsertCoordinates(area.ImapVehicleGroupId, area.ImapPositionId, area.SortNr, area.ImapRegionId, area.Shape, area.Coordinates);
                }
            }

            // Because the tables were emptied earlier, after these loops they hold exactly the
            // items from this response.
            foreach (var article in request.VehicleArticleModel.Articles)
            {
                VehicleArticlesRepository.InsertVehicleArticle(article);
            }
            foreach (var criteria in request.VehicleArticleModel.Criterias)
            {
                vehicleArticleCriteriaRepository.Insert(criteria);
            }
            foreach (var kritNrTranslation in request.VehicleArticleModel.KritNrTranslations)
            {
                kritNrTranslationRepository.Insert(kritNrTranslation);
            }
            foreach (var kritWertTranslation in request.VehicleArticleModel.KritWertTranslations)
            {
                kritWertTranslationRepository.Insert(kritWertTranslation);
            }
            
            Finish();
            // The flags are cleared only after every insert has succeeded.
            StaticHelper.HasPendingRequest = false;
            StaticHelper.Demo = false;
            var intent = new Intent(_context, typeof(ImapActivity));
            _context.StartActivity(intent);
        }

        /// <summary>
        /// Runs the same completion steps as DownloadVehicleData, plus a toast, but only on the
        /// third call after the counter was reset.
        /// </summary>
        private void CheckDownloadFinish()
        {
            _finished++;
            if (_finished > 2)
            {
                Finish();
                Toast.MakeText(Forms.Context, TranslationService.TranslateDot("msgDownloadCompleted") , ToastLength.Short).Show();
                StaticHelper.HasPendingRequest = false;
                StaticHelper.Demo = false;
                var intent = new Intent(_context, typeof(ImapActivity));
                _context.StartActivity(intent);
            }
            
        }
    }
}
