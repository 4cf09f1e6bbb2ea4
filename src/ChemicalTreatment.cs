/*
 * Works out how a chemical dose or a gas-stripping step changes a water stream's ion composition,
 * pH and alkalinity, and writes the result into the shared WinflowsData.streams entry for the
 * product. DoseStream first copies the feed into the product. It then picks a dose from the
 * requested target (pH, hardness, alkalinity or LSI) and adjusts ion slots directly or through
 * StreamsHelper.ChargeBalance. For an LSI target it bisects on pH and re-doses from a fresh copy
 * of the feed on each pass. StripStream lowers the CO2, H2S and NH3 slots to their targets and
 * hands the totals to SetPHandChargeBalance, which iterates [H+] and ionic strength until charge
 * balances. DoseStream reports problems through ErrorHelper codes keyed by the caller's type and
 * returns 0, while StripStream's warnings let the calculation continue.
 */
using System;
using System.Data;
using System.Diagnostics;
using AppUI.Data;
using AppUI.Utility;

namespace AppUI
{
    /// <summary>
    /// Summary description for ChemicalTreatment.
    /// </summary>
	public static class ChemicalTreatment
	{
        /// <summary>
        /// Returns numChemDose * molar mass * waterDensity and sets ChemicalKGPerS from the same
        /// dose times the converted feed flow. It overwrites the product stream's ions, pH and
        /// alkalinity along the way. dosingOption 1 doses to targetpH and 4 to targetLSI by
        /// searching pH. Options 2 and 3 use targetHardness and targetAlk, but only in the chemical
        /// 9 branch. Chemical 10 uses targetHardness whatever the option. type only selects which
        /// ErrorHelper code is raised. A rejected case returns 0, and the product keeps whatever
        /// was written before the rejection.
        /// </summary>
        public static double DoseStream(int feed, int product, int chemical, int dosingOption, float targetpH, float targetHardness, float targetAlk, float targetLSI, out double ChemicalKGPerS, int type) //gives Lb/gal product
        {
            // numChemDose is the amount the final mass formulas multiply by stdWtPerMoleChem. Most
            // pH-target branches derive it from chgBal, the product's charge imbalance.
            double numChemDose = 0, cationWeight, waterDensity, protonConc = 0, elecIonDose = 0, chgBal = 0, totalCO2, alkalinity,
                    totalCation, totalAfterDose, lbPerGalProduct, flowConvert, excessHardness, equalPtCa, equalPtSr, totalSO4, totalNH3, chemResult1,
                    feedCa, feedSr, feedBa, feedFe, feedMn, feedAl, caMolal, hco3Molal;
            // lowPH/highPH and lowLSI/highLSI bracket the LSI search of dosingOption 4 and stay 0
            // otherwise.
            float stdWtPerMoleChem, streamIS, temperature, feedpH, flow, lsi, newLsi, lowPH = 0, highPH = 0, lowLSI = 0, highLSI = 0;
            // errorTrap is set to 4 in LSI mode and is 0 otherwise. counter counts LSI passes, so
            // the first pass keeps the starting pH of 2 or 12.
            int counter = 0, errorTrap = 0, i;
            double[] feedSpeciesArray, dosedStream;
            ChemicalKGPerS = 0;
            // Copying before any early return means the chemical == 0 and zero-flow exits leave
            // the product as an unchanged copy of the feed.
            StreamsHelper.CopyStream(feed, product, false);
            double[] feedArray = new double[34], spectatorIon = new double[19];
            if (chemical == 0)
                return 0;

            // is the stream flow = 0?
            if (StreamsHelper.GetStreamFlow(feed) <= 0.0000315)
            {
                // Flow at or below 0.0000315 counts as zero. type selects a stream-box-specific
                // code, and only types 3, 4 and 5 have one here.
                switch (type)
                {
                    //used for naming the stream box where this chem is added
                    case 3: { ErrorHelper.SetError(50); }
                        break;
                    case 4: { ErrorHelper.SetError(51); }
                        break;
                    case 5: { ErrorHelper.SetError(52); }
                        break;
                }
                return 0;
            }

            // Molar mass of the dosed chemical, found by its id in MasterData.Chemicals. It turns
            // numChemDose into mass at the end, and for chemical 9 it turns the hardness and
            // alkalinity targets into molal amounts.
            stdWtPerMoleChem = Utilities.GetValue(MasterData.Chemicals.Rows.Find(chemical)["Mass"]);
            temperature = WinflowsData.streams[feed].Temperature;
            feedpH = WinflowsData.streams[feed].PH;
            flow = WinflowsData.streams[feed].Flow;
            feedSpeciesArray = StreamsHelper.GetStreamComposition(feed);
            dosedStream = StreamsHelper.GetStreamComposition(product);
            cationWeight = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(feedSpeciesArray));
            waterDensity = Chemistry.DensityFromMolal(cationWeight, StreamsHelper.GetStreamTemperature(feed));
            // Density is divided by 1000 and multiplied by the water fraction (1 - weight percent
            // / 100). For example, a density of 1000 with 2 weight percent solute gives 1.0 * 0.98
            // = 0.98.
            waterDensity = (waterDensity / 1000.0) * (1 - 0.01f * cationWeight);
            streamIS = StreamsHelper.CalculateStreamIS(feed);
            StreamsHelper.GetStreamAlkalinity(feed, out alkalinity);
            totalCO2 = StreamsHelper.GetStreamTotalCarbon(feed);
            // Called with the feed's ionic strength and temperature before any of the
            // MasterData.PrincipalSpecies reads below.
            Utilities.CalculateActCoefAndKii((double)streamIS, temperature, true);

            if (dosingOption == 1)
            {
                // Chemicals 1, 2 and 6 may only lower pH, and every other chemical may only raise
                // it. A target on the wrong side of the feed pH sets error 126 and returns 0.
                if (chemical == 1 || chemical == 2 || chemical == 6)
                {
                    if (feedpH <= targetpH)
                    {
                        ErrorHelper.SetError(126);
                        return 0;
                    }
                }
                else if (feedpH >= targetpH)
                {
                    ErrorHelper.SetError(126);
                    return 0;
                }
                // Turns targetpH into a hydrogen molality by dividing 10^-pH by
                // MasterData.PrincipalSpecies[0, 5], the reverse of the pH formula in
                // SetPHandChargeBalance. For example, pH 7 with a factor of 0.9 gives 1.11e-7.
                protonConc = Math.Pow(10, -(targetpH + (Math.Log10(MasterData.PrincipalSpecies[0, 5]))));
                // elecIonDose is MasterData.PrincipalSpecies[0, 3] divided by that hydrogen
                // molality, and it is passed along with it to CalculateIonMolalAfterDose.
                elecIonDose = (MasterData.PrincipalSpecies[0, 3] / protonConc);
            }
            else if (dosingOption == 2 || dosingOption == 3)
            {
                // Hardness and alkalinity targets start from the feed's own slot 0 and slot 11
                // values and keep the feed pH. Only the chemical 9 branch later replaces targetpH,
                // using its charge balance.
                protonConc = feedSpeciesArray[0];
                elecIonDose = feedSpeciesArray[11];
                targetpH = feedpH;
            }
            else if (dosingOption == 4)
            {
                caMolal = feedSpeciesArray[1];
                hco3Molal = feedSpeciesArray[31];
                // The feed LSI, computed from slot 1, slot 31, total carbon, pH and temperature,
                // decides whether the target can be reached in the direction this chemical moves
                // pH.
                lsi = Chemistry.CalculateLSI(caMolal, hco3Molal, totalCO2, feedpH, temperature);

                if (chemical == 1 || chemical == 2 || chemical == 6)
                {
                    if (lsi <= targetLSI)  // we can't add acid because the target is too high
                    {
                        ErrorHelper.SetError(126);
                        return 0;
                    }
                    // For a pH-lowering chemical the feed forms the high-LSI end of the bracket
                    // and pH 2 is tried first as the other end. The base branch mirrors this with
                    // pH 12.
                    lowPH = feedpH;
                    lowLSI = lsi;
                    targetpH = 2;  // try lowest pH achievable
                }
                else
                {
                    if (lsi >= targetLSI)  // we can't add base because the target is too low
                    {
                        ErrorHelper.SetError(126);
                        return 0;
                    }
                    highPH = feedpH;
                    highLSI = lsi;
                    targetpH = 12;  // try highest pH achievable
                }

                protonConc = Math.Pow(10, -(targetpH + (Math.Log10(MasterData.PrincipalSpecies[0, 5]))));
                elecIonDose = (MasterData.PrincipalSpecies[0, 3] / protonConc);
                // errorTrap remembers LSI mode, and dosingOption becomes 1 so that every pass
                // doses to a trial targetpH with the pH-target formulas.
                errorTrap = dosingOption;
                dosingOption = 1;
            }

            while (true)   // only single passes if we are not doing LSI (errorTrap = 4)
            {
                // From the second LSI pass on, the trial pH is the bracket midpoint. The product
                // and total carbon are reset from the feed because the previous pass already added
                // its dose to both. With a bracket from pH 8 to 2, the first midpoint is 5.
                if (counter > 0 && errorTrap == 4)
                {
                    targetpH = (lowPH + highPH) / 2;
                    protonConc = Math.Pow(10, -(targetpH + Math.Log10(MasterData.PrincipalSpecies[0, 5])));
                    elecIonDose = MasterData.PrincipalSpecies[0, 3] / protonConc;
                    StreamsHelper.CopyStream(feed, product, false);
                    totalCO2 = StreamsHelper.GetStreamTotalCarbon(feed);
                }

                // CalculateIonMolalAfterDose works on dosedStream with the chosen protonConc and
                // elecIonDose. That array then becomes the product composition before any
                // chemical-specific adjustment.
                Utilities.CalculateIonMolalAfterDose(waterDensity, dosedStream, protonConc, elecIonDose);
                StreamsHelper.SetStreamComposition(product, dosedStream);
                // Only pH-target dosing measures the product's charge imbalance, so in options 2
                // and 3 chgBal stays 0.
                if (dosingOption == 1)
                    chgBal = (StreamsHelper.CalculateStreamChargeBalance(product));

                switch (chemical)
                {
                    // Chemicals 1 and 7 dose a species whose total is split between two slots by
                    // the ratio of a MasterData.PrincipalSpecies constant to protonConc. Only
                    // pH-target dosing does anything here.
                    case 1: case 7:
                        if (dosingOption == 1)
                        {
                            if (chemical == 1)
                            {
                                // The dose is chgBal scaled by (1 + r) / (2 + r), where r =
                                // protonConc / PrincipalSpecies[12, 3]; for example, r = 1 gives
                                // 2/3 of chgBal. The new total then splits so that slot 13 gets
                                // total / (1 + K/[H]) and slot 12 the rest, so K equal to [H] puts
                                // half in each.
                                numChemDose = chgBal * ((1 + (protonConc / MasterData.PrincipalSpecies[12, 3])) / (2 + (protonConc / MasterData.PrincipalSpecies[12, 3])));
                                totalSO4 = StreamsHelper.GetTotalSO4(feedSpeciesArray);
                                totalAfterDose = totalSO4 + numChemDose;
                                WinflowsData.streams[product].Ions[12] = (totalAfterDose - (totalAfterDose / (1 + (MasterData.PrincipalSpecies[12, 3] / protonConc))));
                                WinflowsData.streams[product].Ions[13] = totalAfterDose / (1 + (MasterData.PrincipalSpecies[12, 3] / protonConc));
                            }
                            else
                            {
                                // Rejects chemical 7 when the trial pH is below the feed pH, with
                                // an error code chosen by type.
                                if (errorTrap != 1 && targetpH < feedpH)
                                {
                                    switch (type)
                                    {
                                        //used for naming the stream box where this chem is added
                                        case 1: { ErrorHelper.SetError(79); }
                                            break;
                                        case 2: { ErrorHelper.SetError(80); }
                                            break;
                                        case 3: { ErrorHelper.SetError(81); }
                                            break;
                                        case 4: { ErrorHelper.SetError(82); }
                                            break;
                                        case 5: { ErrorHelper.SetError(83); }
                                            break;
                                        case 6: { ErrorHelper.SetError(122); }
                                            break;
                                    }
                                    return 0;
                                }
                                // The dose is -chgBal times (1 + K/[H]), with K =
                                // PrincipalSpecies[5, 3]. The new total splits so that slot 6 gets
                                // total / (1 + K/[H]) and slot 5 the remainder. With K/[H] = 1 the
                                // dose is -2 * chgBal and the total splits evenly.
                                numChemDose = -chgBal * (1 + (MasterData.PrincipalSpecies[5, 3] / protonConc));
                                totalNH3 = StreamsHelper.GetTotalNH3(feedSpeciesArray);

                                totalAfterDose = totalNH3 + numChemDose;
                                WinflowsData.streams[product].Ions[5] = (totalAfterDose - (totalAfterDose / (1 + (MasterData.PrincipalSpecies[5, 3] / protonConc))));
                                WinflowsData.streams[product].Ions[6] = totalAfterDose / (1 + (MasterData.PrincipalSpecies[5, 3] / protonConc));
                            }
                        }
                        break;
                    // These chemicals add to a single slot. Chemical 2 adds chgBal to slot 14 and
                    // chemical 5 adds -chgBal to slot 3. Chemicals 4 and 8 add half of -chgBal to
                    // slot 1, so chgBal -0.002 adds 0.001.
                    case 2: case 4: case 5: case 8:
                        if (dosingOption == 1)
                        {
                            if (chemical == 2)
                            {
                                numChemDose = chgBal;
                                WinflowsData.streams[product].Ions[14] = WinflowsData.streams[product].Ions[14] + numChemDose;
                            }
                            else if (chemical == 4)
                            {
                                numChemDose = -chgBal / 2;
                                WinflowsData.streams[product].Ions[1] = WinflowsData.streams[product].Ions[1] + numChemDose;
                            }
                            else if (chemical == 5)
                            {
                                numChemDose = -chgBal;
                                WinflowsData.streams[product].Ions[3] = WinflowsData.streams[product].Ions[3] + numChemDose;
                            }
                            else if (chemical == 8)
                            {
                                numChemDose = -chgBal / 2;
                                WinflowsData.streams[product].Ions[1] = WinflowsData.streams[product].Ions[1] + numChemDose;
                            }
                        }
                        break;

                    case 3: case 9:
                        if (dosingOption == 1)
                        {
                            // Divides chgBal by 2*f33 + f31 - 2, where f33 and f31 are the shares
                            // of total carbon that the speciation below assigns to slots 33 and
                            // 31. Both shares use PrincipalSpecies[31, 3] and [33, 3].
                            numChemDose = chgBal / ((2 / (1 + protonConc / MasterData.PrincipalSpecies[33, 3] + Math.Pow(protonConc, 2) / MasterData.PrincipalSpecies[31, 3] / MasterData.PrincipalSpecies[33, 3])) + (1 / (1 + MasterData.PrincipalSpecies[33, 3] / protonConc + protonConc / MasterData.PrincipalSpecies[31, 3])) - 2);
                        }
                        else if (chemical == 9)
                        {
                            // Hardness and alkalinity targets restart the product from the feed,
                            // which discards the dose applied above, and rebuild the composition
                            // by charge balance instead.
                            StreamsHelper.CopyStream(feed, product, false);
                            dosedStream = StreamsHelper.GetStreamComposition(product);
                            if (dosingOption == 2)
                            {
                                // The hardness target becomes a molal amount. For example, 100
                                // with a molar mass of 100 and waterDensity 1.0 gives 100 / (100 *
                                // 1.0 * 1000) = 0.001.
                                numChemDose = targetHardness / (stdWtPerMoleChem * waterDensity * 1000.0);
                                feedCa = WinflowsData.streams[feed].Ions[1];
                                feedSr = WinflowsData.streams[feed].Ions[2];
                                feedBa = WinflowsData.streams[feed].Ions[7];
                                feedFe = WinflowsData.streams[feed].Ions[8];
                                feedMn = WinflowsData.streams[feed].Ions[9];
                                feedAl = WinflowsData.streams[feed].Ions[10];
                                totalCation = feedCa + feedSr + feedBa + feedFe + feedMn + feedAl;
                                // The summed slots 1, 2, 7, 8, 9 and 10, less the target amount,
                                // give excessHardness, which is added to total slot 18 below.
                                excessHardness = totalCation - numChemDose;

                                // The target amount must exceed the feed's slot 1 value; otherwise
                                // a type-specific error is set and 0 is returned.
                                if ((numChemDose - feedCa) <= 0)
                                {
                                    switch (type)
                                    {
                                        //used for naming the stream box where this chem is added
                                        case 1: { ErrorHelper.SetError(84); }
                                            break;
                                        case 2: { ErrorHelper.SetError(85); }
                                            break;
                                        case 3: { ErrorHelper.SetError(86); }
                                            break;
                                        case 4: { ErrorHelper.SetError(87); }
                                            break;
                                        case 5: { ErrorHelper.SetError(88); }
                                            break;
                                        case 6: { ErrorHelper.SetError(123); }
                                            break;
                                    }
                                    return 0;
                                }
                                spectatorIon = StreamsHelper.GetTotalSpecies(dosedStream);
                                // Total slot 0 is set to the target amount itself rather than
                                // increased by it.
                                spectatorIon[0] = numChemDose;
                                spectatorIon[18] = spectatorIon[18] + excessHardness;
                            }
                            else if (dosingOption == 3)
                            {
                                // The alkalinity target becomes a doubled molal amount, and then
                                // the feed alkalinity is subtracted. For example, 100 with a molar
                                // mass of 100 and density 1.0 gives 0.002, and a feed value of
                                // 0.0015 leaves 0.0005. A result at or below zero is rejected.
                                numChemDose = 2 * (targetAlk / (stdWtPerMoleChem * waterDensity * 1000.0));
                                StreamsHelper.GetStreamAlkalinity(feed, out alkalinity);
                                numChemDose -= alkalinity;

                                if (numChemDose <= 0)
                                {
                                    switch (type)
                                    {
                                        //used for naming the stream box where this chem is added
                                        case 1: { ErrorHelper.SetError(89); }
                                            break;
                                        case 2: { ErrorHelper.SetError(90); }
                                            break;
                                        case 3: { ErrorHelper.SetError(91); }
                                            break;
                                        case 4: { ErrorHelper.SetError(92); }
                                            break;
                                        case 5: { ErrorHelper.SetError(93); }
                                            break;
                                        case 6: { ErrorHelper.SetError(124); }
                                            break;
                                    }
                                    return 0;
                                }
                                spectatorIon = StreamsHelper.GetTotalSpecies(dosedStream);
                                // Half of the net amount goes to total slot 0 and the full amount
                                // to slot 18.
                                spectatorIon[0] = spectatorIon[0] + (numChemDose / 2);
                                spectatorIon[18] = spectatorIon[18] + numChemDose;
                            }

                            // ChargeBalance returns the new principal species and gives back the
                            // resulting pH through targetpH. Slot 0 of the result becomes
                            // protonConc, so the later outputs reflect the balanced state.
                            feedArray = StreamsHelper.ChargeBalance(spectatorIon, protonConc, streamIS, out targetpH);
                            for (i = 0; i < dosedStream.Length; i++)
                                WinflowsData.streams[product].Ions[i] = feedArray[i];

                            protonConc = feedArray[0];
                            elecIonDose = MasterData.PrincipalSpecies[0, 3] / protonConc;
                        }
                        if (chemical == 3)
                        {
                            totalCO2 += numChemDose;
                            WinflowsData.streams[product].Ions[3] = WinflowsData.streams[product].Ions[3] + (2 * numChemDose);
                        }
                        else if (chemical == 9 && dosingOption == 1)
                        {
                            totalCO2 += numChemDose;
                            WinflowsData.streams[product].Ions[1] = WinflowsData.streams[product].Ions[1] + numChemDose;
                        }

                        // Redistributes total carbon at the final [H]. Slot 33 gets totalCO2 *
                        // f33, slot 31 gets that times [H]/K33, and slot 32 gets slot 31 times
                        // [H]/K31, with K33 and K31 taken from PrincipalSpecies[33, 3] and [31,
                        // 3]. If [H] equals both constants, each of the three slots gets a third.
                        if (dosingOption == 1)
                        {
                            WinflowsData.streams[product].Ions[31] = (totalCO2 / (1 + (protonConc / MasterData.PrincipalSpecies[33, 3]) + (Math.Pow(protonConc, 2) / MasterData.PrincipalSpecies[31, 3] / MasterData.PrincipalSpecies[33, 3]))) * protonConc / MasterData.PrincipalSpecies[33, 3];
                            WinflowsData.streams[product].Ions[32] = WinflowsData.streams[product].Ions[31] * protonConc / MasterData.PrincipalSpecies[31, 3];
                            WinflowsData.streams[product].Ions[33] = totalCO2 / (1 + (protonConc / MasterData.PrincipalSpecies[33, 3]) + (Math.Pow(protonConc, 2) / MasterData.PrincipalSpecies[31, 3] / MasterData.PrincipalSpecies[33, 3]));
                        }
                        break;
                    case 6:
                        if (dosingOption == 1)
                        {
                            // Scales total carbon by chgBal over twice slot 33 plus slot 31, and a
                            // zero divisor gives no dose. The slots read here are the ones
                            // CalculateIonMolalAfterDose just wrote.
                            if ((2 * WinflowsData.streams[product].Ions[33]) + WinflowsData.streams[product].Ions[31] != 0)
                                numChemDose = totalCO2 * chgBal / ((2 * WinflowsData.streams[product].Ions[33]) + WinflowsData.streams[product].Ions[31]);
                            else
                                numChemDose = 0;

                            chgBal = numChemDose;
                            totalCO2 += numChemDose;
                            WinflowsData.streams[product].Ions[31] = (totalCO2 / (1 + (protonConc / MasterData.PrincipalSpecies[33, 3]) + (Math.Pow(protonConc, 2) / MasterData.PrincipalSpecies[31, 3] / MasterData.PrincipalSpecies[33, 3]))) * protonConc / MasterData.PrincipalSpecies[33, 3];
                            WinflowsData.streams[product].Ions[32] = WinflowsData.streams[product].Ions[31] * protonConc / MasterData.PrincipalSpecies[31, 3];
                            WinflowsData.streams[product].Ions[33] = totalCO2 / (1 + (protonConc / MasterData.PrincipalSpecies[33, 3]) + (Math.Pow(protonConc, 2) / MasterData.PrincipalSpecies[31, 3] / MasterData.PrincipalSpecies[33, 3]));
                        }
                        break;
                    case 10:
                        StreamsHelper.CopyStream(feed, product, false);
                        // Chemical 10 ignores dosingOption. It restarts from the feed and converts
                        // targetHardness with the molar mass of chemical 9 rather than its own.
                        numChemDose = targetHardness / (Utilities.GetValue(MasterData.Chemicals.Rows.Find(9)["Mass"]) * waterDensity * 1000.0);
                        feedCa = WinflowsData.streams[feed].Ions[1];
                        feedSr = WinflowsData.streams[feed].Ions[2];
                        feedBa = WinflowsData.streams[feed].Ions[7];
                        feedFe = WinflowsData.streams[feed].Ions[8];
                        feedMn = WinflowsData.streams[feed].Ions[9];
                        feedAl = WinflowsData.streams[feed].Ions[10];
                        totalCation = feedCa + feedSr + feedBa + feedFe + feedMn + feedAl;
                        // excessHardness is twice the cations above the target amount; for
                        // example, summed cations of 0.004 and a target of 0.002 give 0.004. It
                        // becomes the returned dose and is added to slot 3, while slots 7 to 10
                        // are cleared.
                        excessHardness = (totalCation - numChemDose) * 2;
                        if (excessHardness <= 0)
                        {
                            switch (type)
                            {
                                //used for naming the stream box where this chem is added
                                case 1: { ErrorHelper.SetError(94); }
                                    break;
                                case 2: { ErrorHelper.SetError(95); }
                                    break;
                                case 3: { ErrorHelper.SetError(96); }
                                    break;
                                case 4: { ErrorHelper.SetError(97); }
                                    break;
                                case 5: { ErrorHelper.SetError(98); }
                                    break;
                                case 6: { ErrorHelper.SetError(125); }
                                    break;
                            }
                            return 0;
                        }
                        WinflowsData.streams[product].Ions[7] = 0;
                        WinflowsData.streams[product].Ions[8] = 0;
                        WinflowsData.streams[product].Ions[9] = 0;
                        WinflowsData.streams[product].Ions[10] = 0;
                        // The target amount is shared between slots 1 and 2 in their feed
                        // proportion. For example, 0.003 and 0.001 with a target of 0.002 give
                        // 0.0015 and 0.0005.
                        equalPtCa = (numChemDose * feedCa / (feedCa + feedSr));
                        equalPtSr = (numChemDose * feedSr / (feedCa + feedSr));
                        numChemDose = excessHardness;
                        WinflowsData.streams[product].Ions[1] = equalPtCa;
                        WinflowsData.streams[product].Ions[2] = equalPtSr;
                        WinflowsData.streams[product].Ions[3] = WinflowsData.streams[product].Ions[3] + excessHardness;
                        break;
                }
                // Scores the trial pH by the product's LSI and moves the bracket ends, treating a
                // NaN LSI as exactly on target. The checks run in order, and a later check can
                // move an end that an earlier one just set.
                if (errorTrap == 4)
                {
                    totalCO2 = StreamsHelper.GetStreamTotalCarbon(product);
                    caMolal = WinflowsData.streams[product].Ions[1];
                    hco3Molal = WinflowsData.streams[product].Ions[31];

                    newLsi = Chemistry.CalculateLSI(caMolal, hco3Molal, totalCO2, targetpH, temperature);
                    if (Single.IsNaN(newLsi))
                        newLsi = targetLSI;
                    // An LSI still above target but below lowLSI makes this pH the new low end.
                    // The next check does the same for the high end from below the target.
                    if (newLsi < lowLSI && newLsi > targetLSI)
                    {
                        lowLSI = newLsi;
                        lowPH = targetpH;
                    }
                    if (newLsi > highLSI && newLsi < targetLSI)
                    {
                        highLSI = newLsi;
                        highPH = targetpH;
                    }
                    if (newLsi < lowLSI && newLsi == targetLSI)
                    {
                        lowLSI = newLsi;
                        lowPH = targetpH;
                    }
                    if (newLsi > highLSI && newLsi == targetLSI)
                    {
                        highLSI = newLsi;
                        highPH = targetpH;
                    }
                    // These two checks compare only against the stored LSI values, not against the
                    // target.
                    if (newLsi > lowLSI)
                    {
                        lowLSI = newLsi;
                        lowPH = targetpH;
                    }
                    if (newLsi < highLSI)
                    {
                        highLSI = newLsi;
                        highPH = targetpH;
                    }
                    // counter only decides whether the next pass computes a midpoint.
                    counter++;
                }

                // The search ends once the bracket ends are within 0.001 pH. If each pass halves a
                // 10-unit bracket, 14 passes get there, since 10 / 2^14 is about 0.0006.
                if (errorTrap != 4 || Math.Abs(lowPH - highPH) <= 0.001)  // are we using LSI and are we close enough?
                    break;
            }

            // The product's alkalinity is stored with targetpH, which is the last trial pH in LSI
            // mode and the charge-balanced pH for chemical 9.
            alkalinity = StreamsHelper.GetStreamAlkalinity(product, out alkalinity);
            WinflowsData.streams[product].PH = targetpH;
            WinflowsData.streams[product].Alkalinity = alkalinity;

            // ChemicalKGPerS multiplies numChemDose * molar mass / 1000 by the flow converted with
            // unit code 13, scaled by 1000 and waterDensity.
            flowConvert = UnitHelper.ToExtFlow(flow, 13) * 1000.0 * waterDensity;
            ChemicalKGPerS = numChemDose * stdWtPerMoleChem / 1000.0 * flowConvert;

            // The returned value is numChemDose * molar mass * waterDensity; for example, 0.001
            // with a molar mass of 100 and density 1.0 gives 0.1. A negative result sets error 126
            // and returns 0.
            lbPerGalProduct = (numChemDose * stdWtPerMoleChem / 1000.0) * waterDensity * 1000;
            chemResult1 = lbPerGalProduct;
            if (chemResult1 < 0.0)
            {
                ErrorHelper.SetError(126);
                return 0;
            }
            return chemResult1;
	    }

	    /// <summary>
	    /// Overwrites the product with the feed, sets its slots 32, 30 and 5 to the CO2, H2S and
	    /// NH3 targets, and re-solves pH and speciation. It needs a Stripping row for type with
	    /// isCO2 set and at least one positive target. A target at or above the feed level is
	    /// zeroed and a warning is recorded instead.
	    /// </summary>
	    public static double StripStream(int feed, int product, int type, double targetCO2, double targetH2S, double targetNH3) //percent removed
		{
			double chemResult1 = 0.0;
            double guessIS, protonConc, cationWeight, waterDensity, feedCO2, feedH2S, feedNH3, pH, alkalinity;
			double[] streamComposition, dosedStream, feedStreamSpeciesArray, totalSpecies;
			
            // The copy comes before every early return, so those exits leave the product as a
            // plain copy of the feed.
            StreamsHelper.CopyStream(feed, product, false);
            DataRow strippingRow = WinflowsData.Stripping.Rows.Find(type);
            if (strippingRow == null)
                return 0;
            // Nothing is stripped unless the row's isCO2 flag is set, even when only H2S or NH3
            // targets are given.
            if (!Convert.ToBoolean(strippingRow["isCO2"]))
                return 0;
			
			if (targetCO2 <= 0 && targetH2S <= 0 && targetNH3 <= 0)
				return chemResult1;

            // is the stream flow = 0?
            if (StreamsHelper.GetStreamFlow(feed) <= .0000315)
                switch (type)
                {
                    // used for naming the stream box where this chem is added
                    case 2: { ErrorHelper.SetError(47); }
                        break;
                    case 3: { ErrorHelper.SetError(48); }
                        break;
                    case 4: { ErrorHelper.SetError(49); }
                        break;
                }
            else
            {
                // With flow above the threshold, both compositions are read. The product copy
                // supplies the starting [H] in slot 0 and the ionic-strength guess for the later
                // solve.
                feedStreamSpeciesArray = StreamsHelper.GetStreamComposition(feed);
                streamComposition = StreamsHelper.GetStreamComposition(product);
                guessIS = Convert.ToDouble(StreamsHelper.CalculateStreamIS(product));
                protonConc = streamComposition[0];
                cationWeight = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(feedStreamSpeciesArray));
                waterDensity = Chemistry.DensityFromMolal(cationWeight, StreamsHelper.GetStreamTemperature(feed));
                // This is the same density correction as in DoseStream. It converts the targets to
                // molal amounts and the feed values back to display units for the warnings.
                waterDensity = (waterDensity / 1000.0) * (1 - 0.01f * cationWeight);
                // Converted with ion 21's molecular weight so that the target compares directly
                // with slot 32.
                targetCO2 = IonHelper.GetIONtoMolalValue(21, Convert.ToSingle(targetCO2), Convert.ToSingle(waterDensity), IonHelper.GetIonMolWt(21));

                feedCO2 = feedStreamSpeciesArray[32];

                if (feedCO2 > 0)
                {
                    // A target that is not below the feed cannot be reached. The target becomes 0,
                    // the feed value is converted back, and a warning quoting the row's
                    // CO2Concentration is stored in message slot 31 to 34 according to type.
                    if (targetCO2 >= feedCO2)
                    {
                        targetCO2 = 0;
                        feedCO2 = IonHelper.GetMolaltoIONValue(21, feedCO2, waterDensity, IonHelper.GetIonMolWt(21));
                        if (type == 1)
                        {
                            ErrorHelper.strErrorMsg[31] = " WARNING!! FEED STRIPPER!! CO2 must be lower in Exit Stream than at Inlet. Target CO2 (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["CO2Concentration"]), 2) + ") is greater than or equal to inlet CO2 (" + Math.Round(feedCO2, 2) + ").\n";
                            ErrorHelper.SetError(31);
                        }
                        else if (type == 2)
                        {
                            ErrorHelper.strErrorMsg[32] = " WARNING!! INTER STRIPPER!! CO2 must be lower in Exit Stream than at Inlet. Target CO2 (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["CO2Concentration"]), 2) + ") is greater than or equal to inlet CO2 (" + Math.Round(feedCO2, 2) + ").\n";
                            ErrorHelper.SetError(32);
                        }
                        else if (type == 3)
                        {
                            ErrorHelper.strErrorMsg[33] = " WARNING!! PREPRODUCT STRIPPER!! CO2 must be lower in Exit Stream than at Inlet. Target CO2 (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["CO2Concentration"]), 2) + ") is greater than or equal to inlet CO2 (" + Math.Round(feedCO2, 2) + ").\n";
                            ErrorHelper.SetError(33);
                        }
                        else if (type == 4)
                        {
                            ErrorHelper.strErrorMsg[34] = " WARNING!! PRODUCT STRIPPER!! CO2 must be lower in Exit Stream than at Inlet. Target CO2 (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["CO2Concentration"]), 2) + ") is greater than or equal to inlet CO2 (" + Math.Round(feedCO2, 2) + ").\n";
                            ErrorHelper.SetError(34);
                        }
                    }
                    else
                        streamComposition[32] = targetCO2;
                }
                else
                    targetCO2 = 0;

                // H2S follows the same rules as CO2, using ion 19 and slot 30, with warnings in
                // slots 39 to 42.
                targetH2S = IonHelper.GetIONtoMolalValue(19, Convert.ToSingle(targetH2S), Convert.ToSingle(waterDensity), IonHelper.GetIonMolWt(19));
                feedH2S = feedStreamSpeciesArray[30];
                if (feedH2S > 0)
                {
                    if (targetH2S >= feedH2S)
                    {
                        targetH2S = 0;
                        feedH2S = IonHelper.GetMolaltoIONValue(19, feedH2S, waterDensity, IonHelper.GetIonMolWt(19));
                        if (type == 1)
                        {
                            ErrorHelper.strErrorMsg[39] = " WARNING!! FEED STRIPPER!! H2S must be lower in Exit Stream than at Inlet. Target H2S (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["H2SConcentration"]), 2) + ") is greater than or equal to inlet H2S (" + Math.Round(feedH2S, 2) + ").\n";
                            ErrorHelper.SetError(39);
                        }
                        else if (type == 2)
                        {
                            ErrorHelper.strErrorMsg[40] = " WARNING!! INTER STRIPPER!! H2S must be lower in Exit Stream than at Inlet. Target H2S (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["H2SConcentration"]), 2) + ") is greater than or equal to inlet H2S (" + Math.Round(feedH2S, 2) + ").\n";
                            ErrorHelper.SetError(40);
                        }
                        else if (type == 3)
                        {
                            ErrorHelper.strErrorMsg[41] = " WARNING!! PREPRODUCT STRIPPER!! H2S must be lower in Exit Stream than at Inlet. Target H2S (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["H2SConcentration"]), 2) + ") is greater than or equal to inlet H2S (" + Math.Round(feedH2S, 2) + ").\n";
                            ErrorHelper.SetError(41);
                        }
                        else if (type == 4)
                        {
                            ErrorHelper.strErrorMsg[42] = " WARNING!! PRODUCT STRIPPER!! H2S must be lower in Exit Stream than at Inlet. Target H2S (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["H2SConcentration"]), 2) + ") is greater than or equal to inlet H2S (" + Math.Round(feedH2S, 2) + ").\n";
                            ErrorHelper.SetError(42);
                        }
                    }
                    else
                        streamComposition[30] = targetH2S;
                }
                else
                    targetH2S = 0;

                // NH3 uses ion 5 and slot 5, with warnings in slots 35 to 38. Its target is
                // converted with the literal weight 17.03.
                targetNH3 = IonHelper.GetIONtoMolalValue(5, Convert.ToSingle(targetNH3), Convert.ToSingle(waterDensity), 17.03f);
                feedNH3 = feedStreamSpeciesArray[5];

                if (feedNH3 > 0)
                {
                    if (targetNH3 >= feedNH3)
                    {
                        targetNH3 = 0;
                        feedNH3 = IonHelper.GetMolaltoIONValue(5, feedNH3, waterDensity, IonHelper.GetIonMolWt(5));
                        if (type == 1)
                        {
                            ErrorHelper.strErrorMsg[35] = " WARNING!! FEED STRIPPER!! Ammonia must be lower in Exit Stream than at Inlet. Target Ammonia (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["NH3Concentration"]), 2) + ") is greater than or equal to inlet Ammonia (" + Math.Round(feedNH3, 2) + ").\n";
                            ErrorHelper.SetError(35);
                        }
                        else if (type == 2)
                        {
                            ErrorHelper.strErrorMsg[36] = " WARNING!! INTER STRIPPER!! Ammonia must be lower in Exit Stream than at Inlet. Target Ammonia (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["NH3Concentration"]), 2) + ") is greater than or equal to inlet Ammonia (" + Math.Round(feedNH3, 2) + ").\n";
                            ErrorHelper.SetError(36);
                        }
                        else if (type == 3)
                        {
                            ErrorHelper.strErrorMsg[37] = " WARNING!! PREPRODUCT STRIPPER!! Ammonia must be lower in Exit Stream than at Inlet. Target Ammonia (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["NH3Concentration"]), 2) + ") is greater than or equal to inlet Ammonia (" + Math.Round(feedNH3, 2) + ").\n";
                            ErrorHelper.SetError(37);
                        }
                        else if (type == 4)
                        {
                            ErrorHelper.strErrorMsg[38] = " WARNING!! PRODUCT STRIPPER!! Ammonia must be lower in Exit Stream than at Inlet. Target Ammonia (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["NH3Concentration"]), 2) + ") is greater than or equal to inlet Ammonia (" + Math.Round(feedNH3, 2) + ").\n";
                            ErrorHelper.SetError(38);
                        }
                    }
                    else
                        streamComposition[5] = targetNH3;
                }
                else
                    targetNH3 = 0;

                // The totals of the adjusted composition go into the solve. Each target is passed
                // as a molal value, and as 0 when its feed had none or its target was rejected.
                totalSpecies = StreamsHelper.GetTotalSpecies(streamComposition);
                dosedStream = SetPHandChargeBalance(totalSpecies, protonConc, guessIS, targetCO2, targetH2S, targetNH3, out pH);
                for (int i = 0; i < streamComposition.Length; i++)
                    WinflowsData.streams[product].Ions[i] = dosedStream[i];

                // The pH from the solve and the recomputed alkalinity are stored on the product.
                alkalinity = StreamsHelper.GetStreamAlkalinity(product, out alkalinity);
                WinflowsData.streams[product].PH = (float)pH;
                WinflowsData.streams[product].Alkalinity = alkalinity;
            }

            return chemResult1;
		}

        /// <summary>
        /// Iterates [H+] and ionic strength for fixed species totals until the charge balance is
        /// within 1e-13, or until more than 50 adjustments have been made. Each pass refreshes
        /// activity coefficients for guessIS at Globals.Temperature, gets a new [H+] from
        /// GetDerivatives and rebuilds the principal species from it.
        /// </summary>
        public static double[] SetPHandChargeBalance(double[] totalSpecies, double molalH, double guessIS, double targetCO2, double targetH2S, double targetNH3, out double pH)
        {
            double[] dosedStream = new double[34];
            double derivative=0.0;
            double chgBal=0.0;
            float newIS;
            int counter=0;
            do
            {
                Utilities.CalculateActCoefAndKii(guessIS, Globals.Temperature, true);
                // The returned value is used as the next hydrogen molality, which is how the trace
                // output labels it. A negative value is treated as a failed step.
                derivative = StreamsHelper.GetDerivatives(totalSpecies, molalH, chgBal, targetCO2, targetH2S, targetNH3);

                // After a failed step, molalH is divided by 10 if the last charge balance was
                // positive and multiplied by 10 otherwise. On the first pass chgBal is 0, so the
                // guess is raised tenfold. The continue jumps to the while test, which repeats
                // because derivative is still negative.
                if (derivative < 0)
                {
                    counter++;
                    if (counter > 50)
                        break;
                    if (chgBal > 0)
                        molalH /= 10;
                    else
                        molalH *= 10;
                    continue;
                }
                dosedStream = StreamsHelper.GetPrincipalSepcies(totalSpecies, derivative, targetCO2, targetH2S, targetNH3);
                newIS = (float)Chemistry.IonicStrengthMolal(dosedStream);
                chgBal = StreamsHelper.CalculateStreamChargeBalance(dosedStream);
                Trace.WriteLine("Charge Balance : " + chgBal.ToString("0.00e+00") + "[H+] : " + derivative.ToString("0.000e+00"));

                // Another adjustment is made when ionic strength moved by more than 3% or the
                // charge balance exceeds 1e-13; for example, guessIS 0.0100 and newIS 0.0105
                // differ by 5%. The accepted [H+] and ionic strength become the next guesses.
                if (Math.Abs(newIS - guessIS) / guessIS > .03 || Math.Abs(chgBal) > .0000000000001)
                {
                    counter++;
                    if (counter > 50)
                        break;
                    molalH = derivative;
                    guessIS = newIS;
                }
            } while (derivative < 0 || Math.Abs(chgBal) > .0000000000001);
            // pH uses the final slot 0 molality times MasterData.PrincipalSpecies[0, 5], the
            // reverse of the conversion DoseStream applies to targetpH.
            pH = -Math.Log10(dosedStream[0] * MasterData.PrincipalSpecies[0, 5]);
            return dosedStream;
        }
	}
}
