namespace SaveDocViewer.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SaveDocViewer.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AfterBidCompetitionNotice_html {
            get {
                return ResourceManager.GetString("AfterBidCompetitionNotice_html", resourceCulture);
            }
        }
        
        internal static string AfterExaminationCompetitionNotice_html {
            get {
                return ResourceManager.GetString("AfterExaminationCompetitionNotice_html", resourceCulture);
            }
        }
        
        internal static string BeforeReceipt_html {
            get {
                return ResourceManager.GetString("BeforeReceipt_html", resourceCulture);
            }
        }
        
        internal static string CancellationNotice_html {
            get {
                return ResourceManager.GetString("CancellationNotice_html", resourceCulture);
            }
        }
        
        internal static string CompetitionApplication_html {
            get {
                return ResourceManager.GetString("CompetitionApplication_html", resourceCulture);
            }
        }
        
        internal static string CompetitionNotice_html {
            get {
                return ResourceManager.GetString("CompetitionNotice_html", resourceCulture);
            }
        }
        
        internal static string Decline_html {
            get {
                return ResourceManager.GetString("Decline_html", resourceCulture);
            }
        }
        
        internal static string DeclineReceipt_html {
            get {
                return ResourceManager.GetString("DeclineReceipt_html", resourceCulture);
            }
        }
        
        internal static string DetailedTechnicalDataRequest_html {
            get {
                return ResourceManager.GetString("DetailedTechnicalDataRequest_html", resourceCulture);
            }
        }
        
        internal static string DetailTechnicalData_html {
            get {
                return ResourceManager.GetString("DetailTechnicalData_html", resourceCulture);
            }
        }
        
        internal static string Estimate_html {
            get {
                return ResourceManager.GetString("Estimate_html", resourceCulture);
            }
        }
        
        internal static string EstimateCloseNotice_html {
            get {
                return ResourceManager.GetString("EstimateCloseNotice_html", resourceCulture);
            }
        }
        
        internal static string EstimateNoticeRequest_html {
            get {
                return ResourceManager.GetString("EstimateNoticeRequest_html", resourceCulture);
            }
        }
        
        internal static string EstimateReceipt_html {
            get {
                return ResourceManager.GetString("EstimateReceipt_html", resourceCulture);
            }
        }
        
        internal static string layout {
            get {
                return ResourceManager.GetString("layout", resourceCulture);
            }
        }
        
        internal static string NonNominatingNotice_html {
            get {
                return ResourceManager.GetString("NonNominatingNotice_html", resourceCulture);
            }
        }
        
        internal static string NonSelectingNotice_html {
            get {
                return ResourceManager.GetString("NonSelectingNotice_html", resourceCulture);
            }
        }
        
        internal static string NonSpecifyingNotice_html {
            get {
                return ResourceManager.GetString("NonSpecifyingNotice_html", resourceCulture);
            }
        }
        
        internal static string NoticeOfDetermination_html {
            get {
                return ResourceManager.GetString("NoticeOfDetermination_html", resourceCulture);
            }
        }
        
        internal static string ParticipationDocument_html {
            get {
                return ResourceManager.GetString("ParticipationDocument_html", resourceCulture);
            }
        }
        
        internal static string PresentationRequestDocument_html {
            get {
                return ResourceManager.GetString("PresentationRequestDocument_html", resourceCulture);
            }
        }
        
        internal static string PresentationWrittenConfirmation_html {
            get {
                return ResourceManager.GetString("PresentationWrittenConfirmation_html", resourceCulture);
            }
        }
        
        internal static string PresentationWrittenRequest_html {
            get {
                return ResourceManager.GetString("PresentationWrittenRequest_html", resourceCulture);
            }
        }
        
        internal static string PrimaryExaminationResultsNotice_html {
            get {
                return ResourceManager.GetString("PrimaryExaminationResultsNotice_html", resourceCulture);
            }
        }
        
        internal static string ReceiptEstimateWrittenConfirmation_html {
            get {
                return ResourceManager.GetString("ReceiptEstimateWrittenConfirmation_html", resourceCulture);
            }
        }
        
        internal static string ReceiptWrittenConfirmation_html {
            get {
                return ResourceManager.GetString("ReceiptWrittenConfirmation_html", resourceCulture);
            }
        }
        
        internal static string ReEstimateNotice_html {
            get {
                return ResourceManager.GetString("ReEstimateNotice_html", resourceCulture);
            }
        }
        
        internal static string ReEstimateNoticeAfterBid_html {
            get {
                return ResourceManager.GetString("ReEstimateNoticeAfterBid_html", resourceCulture);
            }
        }
        
        internal static string RefusalApplication_html {
            get {
                return ResourceManager.GetString("RefusalApplication_html", resourceCulture);
            }
        }
        
        internal static string ReTenderNotice_html {
            get {
                return ResourceManager.GetString("ReTenderNotice_html", resourceCulture);
            }
        }
        
        internal static string ReTenderNoticeAfterBid_html {
            get {
                return ResourceManager.GetString("ReTenderNoticeAfterBid_html", resourceCulture);
            }
        }
        
        internal static string SelectionNotice_html {
            get {
                return ResourceManager.GetString("SelectionNotice_html", resourceCulture);
            }
        }
        
        internal static string SelectiveNominationNotice_html {
            get {
                return ResourceManager.GetString("SelectiveNominationNotice_html", resourceCulture);
            }
        }
        
        internal static string SpecificNotice_html {
            get {
                return ResourceManager.GetString("SpecificNotice_html", resourceCulture);
            }
        }
        
        internal static string SuccessfulBidderNoticeOfDetermination_html {
            get {
                return ResourceManager.GetString("SuccessfulBidderNoticeOfDetermination_html", resourceCulture);
            }
        }
        
        internal static string SuspensionNotice_html {
            get {
                return ResourceManager.GetString("SuspensionNotice_html", resourceCulture);
            }
        }
        
        internal static string TechnicalData_html {
            get {
                return ResourceManager.GetString("TechnicalData_html", resourceCulture);
            }
        }
        
        internal static string TechnicalDocument_html {
            get {
                return ResourceManager.GetString("TechnicalDocument_html", resourceCulture);
            }
        }
        
        internal static string TechnicalDocumentNotice_html {
            get {
                return ResourceManager.GetString("TechnicalDocumentNotice_html", resourceCulture);
            }
        }
        
        internal static string Tender_html {
            get {
                return ResourceManager.GetString("Tender_html", resourceCulture);
            }
        }
        
        internal static string TenderCloseNotice_html {
            get {
                return ResourceManager.GetString("TenderCloseNotice_html", resourceCulture);
            }
        }
        
        internal static string TenderReceipt_html {
            get {
                return ResourceManager.GetString("TenderReceipt_html", resourceCulture);
            }
        }
        
        internal static string TenderStopNotice_html {
            get {
                return ResourceManager.GetString("TenderStopNotice_html", resourceCulture);
            }
        }
        
        internal static string TimeChangeNotice_html {
            get {
                return ResourceManager.GetString("TimeChangeNotice_html", resourceCulture);
            }
        }
        
        internal static string TimeChangeNoticeAfterBid_html {
            get {
                return ResourceManager.GetString("TimeChangeNoticeAfterBid_html", resourceCulture);
            }
        }
    }
}
