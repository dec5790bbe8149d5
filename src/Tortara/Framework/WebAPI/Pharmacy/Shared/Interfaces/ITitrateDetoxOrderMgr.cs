/*
 * Contract for titrate and detox orders and their reusable templates. It retrieves a patient's
 * order, with flags for past and current-only orders. It saves a named template, expands a
 * template into a detail collection, and renames or deletes a template by its ID, recording the
 * modifying user.
 */
using System;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface ITitrateDetoxOrderMgr
    {
        TitrateDetoxOrder TitrateRetrieve(int iPatientID, bool bIncludePast, bool bCurrentOrderOnly);
        /// <summary>
        /// Saves a template from its name, dose type, order type and template schedule type, an int
        /// date offset, four starting values, and misc and template text. It returns an int.
        /// </summary>
        int SaveTitrateDetoxOrderTemplate(string sTemplateName
                                        , int dose_type_id
                                        , int order_type_id
                                        , int template_schedule_type_id
                                        , int date_offset
                                        , double starting_value1
                                        , double starting_value2
                                        , double starting_value3
                                        , double starting_value4
                                        , string misc_info
                                        , string template_info
                                        , int modified_by);
        /// <summary>
        /// Builds a detail collection from the stored template with the given ID, using the current
        /// date, order type, detail status description and iChangeCenter as passed.
        /// </summary>
        TitrateDetoxDtlOrderCollection FillTitrateDetoxDtlOrderCollectionFromTemplate(int iTemplateID
                                                                                    , DateTime CurrentDate
                                                                                    , int iOrderTypeID
                                                                                    , string sDetailStatusDesc
                                                                                    , int iChangeCenter);
        int UpdateTitrateDetoxTemplateName(int iTemplateID, string NewTemplateName, int modified_by);
        int DeleteTitrateDetoxTemplate(int iTemplateID, int modified_by);
    }
}
