/*
 * Builds the formula results for the contract data sheet, per contract and per season. GetData
 * pairs each contract with the list that GetSeasonsData returns. GetSeasonsData reads the
 * template's "formularesult" merge fields and looks up each field's item by name in the cached
 * formula configuration. It loads the contract's casts for each season and runs the formula over
 * either the season or one numbered sub-period of it. Results go into each season's
 * FormulaResults, keyed by item, as a Value, per-period values or a Forward value.
 */
namespace Jalbeno.Contract.DocumentBuilder
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Aspose.Words;

    using Jalbeno.Core.FieldConverter.Converter.Contract;
    using Jalbeno.Core.FieldConverter.Converter.Formulas;
    using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.DataClasses.Formulas;
    using Jalbeno.DataClasses.Formulas.Settings;
    using Jalbeno.DataClasses.Global;
    using Jalbeno.DataClasses.Personal;
    using Jalbeno.Framework.Aspose;
    using Jalbeno.Framework.Extensions;
    using Jalbeno.Framework.Tools;

    /// <summary>
    /// Contains methods to retrieve all data for the contract data sheet.
    /// </summary>
    public class ContractDataSheetDataBuilder
    {
        /// <summary>
        /// Gets the data for the contract data sheet for the given contracts.
        /// </summary>
        /// <param name="contracts">The contracts to retrieve the data for.</param>
        /// <param name="builderParameters">The builder parameters.</param>
        /// <returns>The data for the given contracts.</returns>
        public IEnumerable<ContractDataSheetData> GetData(IEnumerable<ts_DataPersContract> contracts, ContractDataSheetBuilderParameters builderParameters)
        {
            // Enumeration is deferred, so nothing runs until the caller iterates. Each contract
            // re-opens the template and re-reads the formula configuration through GetSeasonsData.
            foreach (var contract in contracts)
            {
                var data = new ContractDataSheetData { Contract = contract, SeasonsData = this.GetSeasonsData(contract, builderParameters) };

                yield return data;
            }
        }

        /// <summary>
        /// Gets the formula result parameters for each season.
        /// </summary>
        /// <param name="contract">The contract to get the data for.</param>
        /// <param name="builderParameters">The builder parameters.</param>
        /// <returns>The list of formula results per season.</returns>
        private IList<SeasonsData> GetSeasonsData(ts_DataPersContract contract, ContractDataSheetBuilderParameters builderParameters)
        {
            // A null Seasons falls back to the seasons overlapping the contract period. An empty,
            // non-null list produces no season data at all.
            var seasons = builderParameters.Seasons ?? ts_DataSpielzeit_C.GetOverlappingSeasons(contract.Period);
            var formulas = GetFormulaFieldConverterParameters(builderParameters);
            var dictFormulaConfiguration = ts_evt.BasicCache.GetData_C<ts_DataFormulaConfiguration_C>(ts_BasicData.FormulaConfiguration).ToDictionary(f => f.Name);

            var returnValue = new List<SeasonsData>();
            foreach (var season in seasons)
            {
                var seasonData = new SeasonsData
                                     {
                                         Season = season,
                                         Contract = contract,
                                         FormulaResults = new Dictionary<string, FormulaResult>()
                                     };

                // Casts are loaded per season, including canceled ones, and grouped by matching
                // contract into the map that the formula model takes as ContractsWithCasts.
                var contracts = new[] { contract };
                var cds = new ts_DataBesetzungData_C(
                    ts_evt.aktConnection,
                    new CastFilter()
                        {
                           Persons = contracts.Select(c => c.Person),
                           Period = season.Period,
                           WithCanceledCast = true
                        })
                    .GroupBy(a => contracts.FirstOrDefault(c => c.PersNr == a.PersNr))
                    .ToDictionary(a => a.Key, a => a.ToList());

                foreach (var formulaParameter in formulas)
                {
                    // A formula field whose item has no configuration of that name is skipped, so
                    // it gets no entry in FormulaResults.
                    var formula = dictFormulaConfiguration.GetOrDefault(formulaParameter.Item);
                    if (formula == null)
                    {
                        continue;
                    }

                    // The same formula object serves every formula field and season in this call,
                    // so its state is cleared before each calculation.
                    formula.Formula.Reset();

                    // Only balance-period cast formulas can start at the orchestra start or be
                    // split into numbered periods. Any other formula uses the full season period.
                    var parameter = formula.FormulaParameter as BalancePeroidCastFormulaParameter;
                    Zeitraum period = parameter != null && parameter.UseOrchesterStart
                                          ? new Zeitraum(season.StartOrchester, season.Ende)
                                          : season.Period;
                    bool periodValueRequest = false;

                    string strPeriod;
                    int periodValue = 0;

                    // A "Period" parameter N selects the Nth sub-period. The start is week
                    // FixStartPeriod of the season's start year, else the orchestra start, else
                    // the Monday returned by GetNextWeekday. The adding function is applied N-1
                    // times, so N of 1 or less keeps the first sub-period. For Period=3 with
                    // weekly steps, start moves two weeks forward.
                    if (formulaParameter.Parameters.TryGetValue("Period", out strPeriod)
                        && int.TryParse(strPeriod, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out periodValue)
                        && parameter != null)
                    {
                        var start = parameter.FixStartPeriod > 0 ? new YearWeek(season.Start.Year, parameter.FixStartPeriod).Period.Start : (parameter.UseOrchesterStart ? season.StartOrchester : season.Start.GetNextWeekday(DayOfWeek.Monday));
                        var addingFunc = BalancePeroidCastFormula.GetAddingPeriodFunc(parameter);

                        for (var i = 1; i < periodValue; i++)
                        {
                            start = addingFunc(start);
                        }

                        // A sub-period starting after the period end is skipped, so that field
                        // adds no PeriodValues entry.
                        if (start > period.End)
                        {
                            continue;
                        }

                        // The end is the day before the next sub-period starts, clipped to the
                        // period end.
                        var end = addingFunc(start).AddDays(-1);
                        if (end > period.End)
                        {
                            end = period.End;
                        }

                        period = new Zeitraum(start, end);
                        periodValueRequest = true;
                    }

                    // DisablePeriodCalculations is set because the period has already been
                    // narrowed here.
                    var model = new CastCountingFormulaModel
                                    {
                                        Period = period,
                                        Department = contract.ContractPerso.Arbeitsbereich.DienstplanArten,
                                        ContractsWithCasts = cds,
                                        DisablePeriodCalculations = true
                                    };

                    formula.Formula.Calculate(model, formula.FormulaParameter);

                    FormulaResult resultParameter;
                    // One result entry exists per item. Fields that share an item but differ in
                    // Period each add a PeriodValues entry, while fields without Period overwrite
                    // Value.
                    if (!seasonData.FormulaResults.TryGetValue(formulaParameter.Item, out resultParameter))
                    {
                        resultParameter = new FormulaResult
                                              {
                                                  PeriodValues =
                                                      new Dictionary<int, double>()
                                              };
                        seasonData.FormulaResults.Add(formulaParameter.Item, resultParameter);
                    }

                    if (!periodValueRequest)
                    {
                        resultParameter.Value = (double)formula.Formula.GetValue(contract);
                    }

                    if (periodValueRequest)
                    {
                        resultParameter.PeriodValues.AddOrSet(periodValue, (double)formula.Formula.GetValue(contract));
                    }

                    object objValue;
                    // Forward is read only when the field's "Option" equals "Forward", ignoring
                    // case, and the formula filled model.Forward for this contract.
                    if ("Forward".EqualsIC(formulaParameter.Parameters.GetOrDefault("Option")) && model.Forward != null && model.Forward.TryGetValue(contract, out objValue))
                    {
                        resultParameter.Forward = Convert.ToDouble(objValue);
                    }
                }

                // Every season gets an entry, even when no formula produced a result.
                returnValue.Add(seasonData);
            }

            return returnValue;
        }

        /// <summary>
        /// Gets a list of formula converter parameters used by the given builder parameters (document template).
        /// </summary>
        /// <param name="builderParameters">The builder parameters.</param>
        /// <returns>The list of used formula fields.</returns>
        private static List<FieldConverterParameters> GetFormulaFieldConverterParameters(ContractDataSheetBuilderParameters builderParameters)
        {
            // The template is opened only to list its merge fields. Names starting with
            // "formularesult" (case-sensitive) are parsed, and those without an item are dropped.
            var doc = new Document(builderParameters.TemplateFile);

            var returnValue = doc.MailMerge.GetFieldNames()
                .Where(f => f.StartsWith("formularesult"))
                .Select(f => FieldConverterParameters.ExtractFromFieldName(ref f))
                .Where(f => !string.IsNullOrEmpty(f.Item)).ToList();

            return returnValue;
        }
    }
}
