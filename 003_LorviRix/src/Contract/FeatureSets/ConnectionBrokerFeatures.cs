/*
 * Declares broker features and the feature sets that bring them. An AddSupportFor attribute on
 * each FeatureSet member names the Feature values that set adds, and WithExportDesktopLogs is the
 * only set that adds two. IAddSupportFor exposes such an added list, and IHasFeatureSet lets a
 * type report its set.
 */
using System;
using LorviRix.Contract.Attributes;
using LorviRix.Base.Attributes;

namespace LorviRix.Contract.FeatureSets
{
    public enum Feature
    {
        // ReSharper disable once InconsistentNaming
        Start,
        ExportMachineLogs,
        RunCheckDisk,
        ConnectivityCheck,
        UploadLogs,
        PostEditOperations,
        SingleVolumeUep,
        HypervCrossHostCreate,
        Server2008SessionHost,
        Server2016SessionHostPreview
    }

    /// <summary>
    /// Members number by position from Base at 0, so reordering them changes their numeric values.
    /// </summary>
    [Serializable]
    public enum FeatureSet
    {
        [AddSupportFor(Feature.Start)] Base,
        [AddSupportFor(Feature.ExportMachineLogs, Feature.RunCheckDisk)] WithExportDesktopLogs,
        [AddSupportFor(Feature.ConnectivityCheck)] HealthMonitoring,
        [AddSupportFor(Feature.UploadLogs)] SendLogsToRalrelia,
        [AddSupportFor(Feature.PostEditOperations)] RdsNonPersistentPostEditOperations,
        [AddSupportFor(Feature.SingleVolumeUep)] NoDataVolumeInBom,
        [AddSupportFor(Feature.HypervCrossHostCreate)] HypervCrossHostCreate,
        [AddSupportFor(Feature.Server2008SessionHost)] Server2008SessionHostCreate,
        [AddSupportFor(Feature.Server2016SessionHostPreview)] Server2016SessionHostPreviewCreate
    }

    internal interface IAddSupportFor<out TFeature>
    {
        TFeature[] AddedSupportFor { get; }
    }

    public interface IHasFeatureSet<out TFeatureSet>
    {
        TFeatureSet FeatureSet { get; }
    }
}
