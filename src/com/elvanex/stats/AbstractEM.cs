/*
 * Runs an iterative expectation–maximisation clustering over the rows of a Matrix. Each row gets a
 * residual against each model, the residuals become per-row soft weights through a shifted
 * exponential, and a subclass rebuilds the models from those weights. doAnalysis, bound to the
 * thread made in the constructor, fits the starting Model with doTemper; when MERGEMODELS is set,
 * it then tries removing and splitting models, keeping a change only if the mean residual falls,
 * and finally recomputes Weights. Model, currentModel, lastModel, BestModel, Weights, ResidualBeta
 * and BaseBeta are shared state that these methods overwrite in turn, so Data and Model must be
 * set before an analysis starts. Subclasses supply per-dimension residuals, model recalculation
 * and model construction from selections.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using com.elvanex.process;
using com.elvanex.model;
using System.Threading;

namespace com.elvanex.stats {
/// <summary>
/// The abstract <c>EM</c> class contains the general algorithm and structure covering the iterative EM approach.
/// This class has to be extended with specific functionality for each type of model (2D, Linear, ...). 
/// All additions have to be done using the abstract methods.
/// </summary>
public abstract class AbstractEM : ProcessState, IProbCluster {
    // number of iteration passess to perform.
    public int MAXITERATIONS = 15;
    /// <summary>
    /// MAXITERATIONS caps the passes of iterate only while USEREDCUT is set, and caps temperature
    /// steps in doTemper only while USEGREENCUT is set. MINITERATIONS makes iterate continue while
    /// its pass count is at or below this value, so with 3 a run scores at least four passes before
    /// it may stop.
    /// </summary>
    public int MINITERATIONS = 3;
    // number of temeprature increteration passes to perform
    public int MINTEMPINCREMENTS = 0;

    // stddev prior, if <= 0 use current model->stddev ( estimated stddev )
    public double stddev = -1;

    // improvement momentum, 1 is 100% or normal ( main gradient weighting ).
    public double IMPROVEMENT = 1; // this can act as momentuum

    // higher values weight model but slow learning
    // the most promising aspect of this appears to be ResidualBeta, Beta & FPS
    public double ResidualBeta = 1; //pow of residual contribution to residual

    // do merge models after build (slow)
    // this is useful for seeding from during non-outlier models
    public bool MERGEMODELS = false;

    // useful in situations where models can be removed ( mergemodels )
    protected bool USELOGPROBS = false;

    // scarpule function for multiple temperature runs: up and/or down ( again ).
    public bool USEGREENCUT = false;
    /// <summary>
    /// USEGREENCUT applies the MAXITERATIONS cap to each temperature sweep in doTemper; USEREDCUT
    /// applies it to the inner passes of iterate. Without USEREDCUT, iterate stops only when its
    /// score fails to improve or the process is aborted.
    /// </summary>
    public bool USEREDCUT = true;

    // the starting fuzzy parameter
    public double STARTINGLOWERFP = 1;
    /// <summary>
    /// The cooling sweep starts at STARTINGLOWERFP times LOWERTEMPERFACTOR and the heating sweep at
    /// STARTINGUPPERFP divided by UPPERTEMPERFACTOR, so neither sweep tries its starting value
    /// itself.
    /// </summary>
    public double STARTINGUPPERFP = 1;

    // the iteration multipliers (0.9 = 10% decrease)
    // uses a geometric or logarithmic decrease, because that seemed like a good idea
    public double LOWERTEMPERFACTOR = 0.9;
    /// <summary>
    /// With the defaults, cooling tries 0.9, 0.81, 0.729 and so on, and its last allowed step is
    /// the 21st, about 0.109, because the next, about 0.098, is below MINFP. Heating tries 1.11,
    /// 1.23 and so on up to the 32nd, about 29.1, because the next exceeds MAXFP. A factor of 1 or
    /// more would leave a sweep to end only through its escape tests.
    /// </summary>
    public double UPPERTEMPERFACTOR = 0.9;

    //sets the final fuzzy parameter
    public double MINFP = 0.1;

    // max value of FP
    public double MAXFP = 32;

    // multiplier for curve overlay
    protected double CurveFactor = 1 / Math.Sqrt(2*Math.PI); // for normal 

    // use the temperature smoothed nonsense? (slow, but higher accuracy)
    public bool Temper = false;

    // the base fuzzy parameter
    public double BaseBeta = 1;

    /// <summary>
    /// The total matrix.
    /// </summary>
    protected Matrix data;
    /// <summary>
    /// The current models submodel order.
    /// </summary>
    protected int[] subModelOrder;
    /// <summary>
    /// Assigning an order also rebuilds ReverseSubModelOrder as its inverse permutation: {2, 0, 1}
    /// gives {1, 2, 0}. The value must hold each index from 0 to its length minus one; a duplicate
    /// leaves some inverse entries at zero, an index out of range throws, and null throws on
    /// Length. getResidual reads one entry per data column.
    /// </summary>
    public int[] SubModelOrder {
        get {
            return subModelOrder;
        }
        set {
            subModelOrder = value;
            // Changing entries of the array in place after assignment does not update the inverse;
            // only a new assignment rebuilds it.
            ReverseSubModelOrder = new int[subModelOrder.Length];
            for (int i = 0; i<subModelOrder.Length; i++)
                ReverseSubModelOrder[subModelOrder[i]] = i;
        }
    }
    /// <summary>
    /// The current orders reverse (i.e. model order).
    /// </summary>
    public int[] ReverseSubModelOrder;

    /// <summary>
    /// The data.
    /// </summary>
    public Matrix Data {
        get {
            return data;
        }
        // Replacing the data leaves Model and Weights describing the old rows until a new analysis
        // runs; the loops here take the row count from data.Length.
        set {
            data = value;
        }
    }
    
    /// <summary>
    /// The selections.
    /// </summary>
    protected Selection[] components;
    /// <summary>
    /// The selections
    /// </summary>
    public Selection[] Components {
        get {
            return components;
        }
        set {
            components = value;
        }
    }

    /// <summary>
    /// The weights (the endresult).
    /// </summary>
    public double[][] Weights;

    /// <summary>
    /// The eventhandler runs an event of the current iteration
    /// </summary>
    private EventHandler PassIterationEvent;
    /// <summary>
    /// The add and remove accessors are synchronized on the instance, so handlers can be attached
    /// from another thread while the analysis runs. doTemper raises the event with empty arguments
    /// on the analysing thread after its first fitting pass.
    /// </summary>
    public event EventHandler iterationHandler {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add {
            PassIterationEvent += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove {
            PassIterationEvent -= value;
        }
    }

    /// <summary>
    /// The finished model set of models.
    /// </summary>
    public EMModel[] Model;
    /// <summary>
    /// The working model.
    /// </summary>
    public EMModel[] currentModel;
    /// <summary>
    /// The best model.
    /// </summary>
    protected EMModel[] BestModel;
    /// <summary>
    /// The last model found
    /// </summary>
    protected EMModel[] lastModel;

    /// <summary>
    /// Creates the analysis thread.
    /// </summary>
    public AbstractEM() {
        // The thread is only created here, bound to doAnalysis. Data and Model must be set before
        // it runs, because doTemper reads both at once.
        AssociatedThread = new Thread(new ThreadStart(doAnalysis));
    }

    /// <summary>
    /// IProbCluster implementations
    /// </summary>
    #region IProbCluster Implementations
    public double[][] getProbs() {
        // Returns the Weights array itself, which stays null until weights are first computed, and
        // which later passes replace with new arrays.
        return Weights;
    }
    public AbstractEM getAbstractEM() {
        return this;
    }
    /// <summary>
    /// Scores every row against each model of the finished Model, then turns each row into
    /// normalised weights with the current BaseBeta. The local array shadows the Weights field, so
    /// the field is untouched; attemptSplit assigns the result to it before splitting.
    /// </summary>
    public double[][] GenerateProbs() {
        double[][] Weights = new double[data.Length][];
        double sum = 0;
        for (int i = 0; i<data.Length; i++) {
            Weights[i] = new double[Model.Length];
            for (int j = 0; j<Model.Length; j++) {
                Weights[i][j] = getResidual(i, Model[j]);
                
                sum += Weights[i][j];
            }
        }
        double[][] weightNorms = new double[data.Length][];
        for (int i = 0; i < weightNorms.Length; i++) {
            weightNorms[i] = getWeights(Weights[i], BaseBeta);
        }
        return weightNorms;


    }
    public EMModel[] getModel() {
        return Model;
    }
    public String getDetails() {
        return ToString();
    }

    #endregion //iprobcluster

    /// <summary>
    /// Generates initial clusters and returns them, (MEAN) used for class initiation.
    /// </summary>
    public static Selection[] generateComponentsRandomly(int no, Matrix data) {
        // The fixed seed gives the same assignment on every run for the same row and component
        // counts. Each row goes into exactly one randomly chosen component, so a component can end
        // up with no rows; no must be positive.
        Random rand = new Random(123);
        Selection[] components = new Selection[no];
        for (int i = 0; i < no; i++) components[i] = new Selection(data.NumberOfRows, false);
        for (int i = 0; i < data.NumberOfRows; i++) components[rand.Next(no)][i] = true;
        return components;
    }

    /// <summary>
    /// Wrapps static method.
    /// </summary>
    public Selection[] generateComponentsRandomly(int no) {
        return generateComponentsRandomly(no, this.data);
    }

    /// <summary>
    /// Generate weights from residuals, see paper for model.
    /// </summary>
    public virtual double[] getWeights(double[] residuals, double fps) {
        // Each weight is exp(-(r^fps - m)) divided by the row total, where m is the smallest r^fps
        // in the row, so the best model's term is exp(0) = 1 and large residuals cannot underflow
        // every term to zero. Residuals {1, 2, 4} with fps 1 give terms 1, 0.368 and 0.050, sum
        // 1.418, weights 0.705, 0.259 and 0.035; with fps 2 the powers 1, 4 and 16 give about
        // 0.953, 0.047 and 0.000, so a larger fps sharpens the split. A negative residual with
        // fractional fps gives NaN; an empty row returns an empty array.
        double min= double.MaxValue;
        double[] tmpR = new double[residuals.Length];

        for (int i = 0; i < residuals.Length; i++) {
            tmpR[i] = Math.Pow(residuals[i], fps);
            if (min > tmpR[i]) {
                min = tmpR[i];
            }
        }

        double sum = 0;
        for (int i = 0; i < residuals.Length; i++) {
            tmpR[i] = Math.Exp(-(tmpR[i]-min));
            sum += tmpR[i];
        }
        //numeric barrier; stops a post-scaling division by zero (should be)
        for (int i=0; i<residuals.Length; i++) if (sum != 0) tmpR[i] /= sum;
        return tmpR;
    }


    public virtual double[] getWeights1(double[] residuals, double fps) {
        double sum = 0;
        double[] probs = new double[residuals.Length];
        double normStdDev = stddev;
        if (stddev != 1) {
            #region calculate effective stddev
            double mean = 0;
            double meanAbsError = 0;
            for (int i = 1; i < residuals.Length; i++) mean += residuals[i];
            mean /= residuals.Length;
            for (int i = 1; i < residuals.Length; i++) meanAbsError = Math.Abs(residuals[i] - mean);
            meanAbsError /= residuals.Length;
            normStdDev = meanAbsError;
            for (int i = 1; i < residuals.Length; i++) residuals[i] /= normStdDev;
            #endregion
        }
        for (int i = 0; i < residuals.Length; i++) {
            double prob = residuals[i];
            //sub into normdist with 0 mean and stddev normStdDev
            prob = Math.Pow(prob, fps);
            prob /= -2;
            prob = Math.Exp(prob)/2*Math.PI;
            probs[i] = prob;
            
            sum += probs[i];
        }
        //numeric barrier; stops a post-scaling division by zero (should be)
        for (int i = 0; i < residuals.Length; i++) {
            if (sum == 0) Console.WriteLine("woof?");
            else probs[i] /= sum;
        }
        return probs;
    }

    /// <summary>
    /// Generates the residual for particular model/tuple.
    /// </summary>
    public virtual double getResidual(int rowNo, EMModel model) {
        // Adds the per-dimension residual of every data column raised to ResidualBeta. When
        // SubModelOrder is set, column i is scored against model dimension SubModelOrder[i].
        // Per-column residuals 1 and 4 give 1 + 2 = 3 with ResidualBeta 0.5 and 1 + 16 = 17 with
        // ResidualBeta 2. Because doTemper changes ResidualBeta during its sweeps, the same row
        // and model score differently at different times, so scores are only comparable under one
        // power.
        double r = 0;

        for (int i = 0; i < Data.NumberOfColumns; i++) {
            int subModelIndex = i;
            if (this.SubModelOrder != null) subModelIndex = this.SubModelOrder[i];
            r += Math.Pow(getResidual(rowNo, model, i, subModelIndex), ResidualBeta);
        }
        return r;
    }

    /// <summary>
    /// Generates the residual for a single dimension of a particular model/tuple.
    /// </summary>
    public abstract double getResidual(int rowNo, EMModel model, int dim, int modelDim);

    /// <summary>
    /// Performs a single EM iteration.
    /// </summary>
    public double iterate() {
        // Each pass scores every row against each model of currentModel, weights the rows with
        // BaseBeta, rates the pass by sumBestResiduals and, unless stopping, replaces currentModel
        // with recalculateModel of those weights. It stops at the first pass that fails to beat
        // the best score, never within MINITERATIONS passes, restores the best-scoring model and
        // returns that score. With MINITERATIONS 3, scores 10, 8, 9, 7, 7.5 continue past the rise
        // at pass 3, record 7 at pass 4, and stop at pass 5 returning 7 with the pass-4 model.
        double best = double.PositiveInfinity;
        bool finished = true;
        bool reCalc = true;
        int values = 0;

        // finished stays true while passes should continue; only the escape branch clears it.
        while (finished) {

            // An abort returns 0 at once, leaving currentModel as the last recalculated set and
            // Weights from the last recorded best.
            if (currentState == States.Aborted) {
                return 0;
            }

            values++;
            double[][] rr = new double[data.Length][];
            double sum = 0;
            for (int i = 0; i < data.Length; i++) {
                rr[i] = new double[currentModel.Length];
                for (int j = 0; j < currentModel.Length; j++) {

                    rr[i][j] = getResidual(i, currentModel[j]);
                    sum += rr[i][j];
                }
            }

            double[][] weights = new double[data.Length][];
            for (int i = 0; i < weights.Length; i++) {
                weights[i] = getWeights(rr[i], BaseBeta);
            }
            //use weights to find best for current inner loop
            double mysum = sumBestResiduals(rr, weights);

            addMessage("Iteration " + values + ", residual sum=" + mysum);

            bool escape = false;
            if (mysum >= best) {
                escape = true;
            }
            if (USEREDCUT && MAXITERATIONS <= values) {
                escape = true;
            }
            // Checked last, so the minimum overrides both the no-improvement rule and the
            // MAXITERATIONS cap.
            if (MINITERATIONS >= values) {
                escape = false;
            }
            // reCalc forces the first pass to be recorded even when its score is NaN or infinite
            // and fails the comparison, so lastModel and Weights come from this call once a pass
            // has scored.
            if (mysum < best || reCalc) {
                reCalc = false;

                // lastModel holds the model array that produced the best score; the escape branch
                // restores it.
                lastModel = currentModel;
                best = mysum;
                Weights = weights;
            }
            if (escape) {
                this.currentModel = lastModel;
                finished = false;
            }
            else {
                currentModel = recalculateModel(weights);
            }

        }
        return best;
    }


    /// <summary>
    /// Overwrite recalculation of model using probabilities.
    /// </summary>
    public abstract EMModel[] recalculateModel(double[][] weights);

    /// <summary>
    /// Returns the model which works best for the set of components; extend this class to create a new type of model.
    /// </summary>
    public abstract EMModel[] getModelFromComponents(Selection[] com);

    /// <summary>
    /// INTERNAL - uses the logs of the probabilities for the weighting assignment
    /// </summary>
    public double minLogProbs(double[][] rr) {
        //this relies on models not being completely wrong...
        double sum = 0;
        for (int i = 0; i < rr.Length; i++) {
            double smallest = 1 / (1 - Math.Log(rr[i][0]));
            for (int j = 1; j < rr[i].Length; j++) {
                double probad = rr[i][0];
                if (probad == 0) probad = double.Epsilon;
                probad = -Math.Log(probad);
            }
        }
        return sum;
    }

    /// <summary>
    /// INTERNAL - returns the residual for each cell of the matrix.
    /// </summary>
    public double sumBestResiduals(double[][] rr, double[][] weights) {
        // Sums, per row, the smallest residual over all models, so a row counts only against its
        // best-fitting model; the weights are not read on this path. Rows {3, 1, 2} and {5, 4}
        // give 1 + 4 = 5. Each row needs at least one model, since its first entry is read
        // unconditionally.
        if (USELOGPROBS) return minLogProbs(weights);

        double sum = 0;
        for (int i = 0; i < rr.Length; i++) {
            double smallest = rr[i][0];
            for (int j = 1; j < rr[i].Length; j++) {
                if (smallest > rr[i][j]) smallest = rr[i][j];
            }
            sum += smallest;
        }
        return sum;
    }

    /// <summary>
    /// INTERNAL - returns the residual from of rr
    /// </summary>
    public double sumResiduals(double[][] rr) {
        // Adds every entry of rr; the rows {3, 1, 2} and {5, 4} give 15.
        double sum = 0;
        for (int i = 0; i < rr.Length; i++) {
            for (int j = 0; j < rr[i].Length; j++)
                sum += rr[i][j];
        }
        return sum;
    }

    private double bestResidualSum(EMModel[] models) {
        // Scores a model set from scratch under the current ResidualBeta and BaseBeta. doTemper
        // calls it after restoring ResidualBeta, so both sweep winners are compared under the same
        // power.
        double[][] rr = new double[data.Length][];
        double[][] w = new double[data.Length][];
        for (int i = 0; i < rr.Length; i++) {
            rr[i] = new double[models.Length];
            for (int j = 0; j < rr[i].Length; j++) rr[i][j] = getResidual(i, models[j]);
            w[i] = getWeights(rr[i], BaseBeta);
        }
        return sumBestResiduals(rr, w);
    }

    /// <summary>
    /// The class name string
    /// </summary>
    public override string ToString() {
        // getDetails and Test print this, so their output names the concrete subclass.
        return GetType().Name;
    }

    /// <summary>
    /// INTERNAL - splits the model set off
    /// </summary>
    protected Selection[] splitModel(int modelNo) {
        // Splits all rows into two selections by the weight each row gives model modelNo in the
        // Weights field. Rows are sorted by that weight: the lower half by count goes to component
        // 1, and the rest, including the middle row when the count is odd, to component 0. Weights
        // 0.1, 0.9, 0.3, 0.7, 0.5 for rows 0 to 4 sort as rows 0, 2, 4, 3, 1; the limit is 2, so
        // component 1 gets rows 0 and 2. Weights must match the current Model.
        Selection[] retComponents = new Selection[2];
        double[] residuals = new double[Weights.Length];
        int[] positions = new int[residuals.Length];
        for (int i = 0; i < residuals.Length; i++) {
            residuals[i] = Weights[i][modelNo];
            positions[i] = i;
        }
        Array.Sort(residuals, positions);
        for (int i = 0; i < retComponents.Length; i++) {
            retComponents[i] = new Selection(Weights.Length);
        }
        int limit = positions.Length / 2;
        for (int i = 0; i < positions.Length; i++) {
            if (i < limit) {
                retComponents[1][positions[i]] = true;
            }
            else {
                retComponents[0][positions[i]] = true;
            }
        }
        return retComponents;
    }

    /// <summary>
    /// INTERNAL - trial a split of a model ( worst one on all models )
    /// </summary>
    public bool attemptSplit(bool firstRemoval) {
        // Makes one trial of replacing a weak model by models built from its two halves, keeping
        // the larger set only if the mean residual over all row-model pairs falls. Every path out
        // of the loop breaks after one round, so the while acts as a test of MERGEMODELS, and
        // nothing happens with fewer than three models. Returns true only when Model was replaced.
        bool modified = false;
        while (MERGEMODELS) {

            //check old residual relative to new

            if (Model.Length < 3) {
                //cannot remove class, do not merge
                break;
            }

            double oldResidual = 0;
            int count = 0;
            for (int i = 0; i < data.Length; i++) {

                for (int j = 0; j < Model.Length; j++) {
                    oldResidual += getResidual(i, Model[j]);
                    count++;
                }

            }
            oldResidual /= count;

            int[] worsts;
            // firstRemoval makes every model flagged by findWorstModels a candidate; otherwise
            // only the one from findWorstModel, where -1 ends the trial.
            if (firstRemoval) {
                worsts = findWorstModels(Model);
            }
            else {
                worsts = new int[1];
                worsts[0] = findWorstModel(Model);
            }
            EMModel[] oldModel = new EMModel[Model.Length];
            // A copy is kept because Model is reassigned for each candidate and must be restorable
            // if no split helps.
            Array.Copy(Model, oldModel, Model.Length);
            if (worsts.Length == 0) {
                break;
            }
            else if (worsts[0] == -1) {
                break;
            }

            int bestModel = -1;
            EMModel[] best = null;

            //try each one...
            for (int j = 0; j<worsts.Length; j++) {
                int worst = worsts[j];
                Model = oldModel;
                // Weights is regenerated for the saved set because splitModel reads it and an
                // earlier candidate's doTemper overwrote it.
                Weights = GenerateProbs();
                Selection[] splitData = splitModel(worst);
                EMModel[] models = getModelFromComponents(splitData);


                // The first new model takes the weak model's slot and the others are appended; if
                // getModelFromComponents returns one model per selection, the set grows by one.
                Model = new EMModel[oldModel.Length + models.Length-1];


                Array.Copy(oldModel, Model, oldModel.Length);
                Model[worst] = models[0];

                for (int k = 1; k<models.Length; k++) {
                    Model[oldModel.Length+k-1] = models[k];
                }

                // doTemper refits the enlarged set and replaces Model, Weights and possibly the
                // beta values, so the refitted models are measured below.
                doTemper();

                //measure difference.
                double newResidual = 0;
                count = 0;
                for (int i = 0; i < data.Length; i++) {

                    for (int k = 0; k < Model.Length; k++) {
                        newResidual += getResidual(i, Model[k]);
                        count++;
                    }

                }
                newResidual /= count;

                if (newResidual < oldResidual) {
                    oldResidual = newResidual;
                    // A copy is taken because the next candidate reassigns Model from oldModel.
                    best = new EMModel[Model.Length];
                    Array.Copy(Model, best, Model.Length);
                    bestModel = j;
                }

            }
            //just use the non-removal model
            if (bestModel == -1) {
                Model = oldModel;
                break;
            }

            Model = best;
            //re-start, hopefully better
            modified = true;
            break;
        }
        return modified;
    }

    /// <summary>
    /// Do a complete analysis.
    /// </summary>
    public void doAnalysis() {
        // Fits the starting Model with doTemper. When MERGEMODELS is set, it first tries removing
        // every weak model, then alternates single-model merges and splits. The loop stops when a
        // merge or a split changes nothing, or after 101 rounds, since l is tested after being
        // raised. With MERGEMODELS unset, both attempts return false at once, so the run is
        // doTemper followed by the final weights.
        try {

            doTemper();
            
            // An abort during fitting ends the run without a state change here.
            if (currentState == States.Aborted) {
                return;
            }

            bool firstRemoval = true;
            bool modified = attemptMerge(firstRemoval);

            firstRemoval = false;
            int l = 0;
            while (true) {
                if (attemptMerge(firstRemoval)) {
                }
                else {
                    break;
                }
                if (!attemptSplit(firstRemoval)) {
                    break;
                }
                l++;
                if (l > 100) {
                    break;
                }
            }
            
            if (currentState == States.Aborted) {
                return;
            }
            
            //recalculate the weights
            double[][] rr = new double[data.Length][];
            for (int i = 0; i<data.Length; i++) {
                rr[i] = new double[Model.Length];
                for (int j = 0; j<Model.Length; j++) {
                    rr[i][j] = getResidual(i, Model[j]);
                }
            }

            Weights = new double[data.Length][];
            for (int i = 0; i<Weights.Length; i++) {
                // These weights use a power of 1, not the BaseBeta doTemper chose, so they differ
                // from doTemper's whenever it picked another factor; ResidualBeta keeps whatever
                // doTemper left.
                Weights[i] = getWeights(rr[i], 1);
            }
            

            addMessage("Completed EM process");
            // Success ends in Stopped; an exception prints its stack trace and ends in Failed
            // unless the process was already aborted.
            ChangeState(States.Stopped);
        }
        catch (Exception ex) {
            Console.WriteLine(ex.StackTrace);
            if (currentState == States.Aborted) {
                return;
            }

            ChangeState(States.Failed);
        }

    }

    /// <summary>
    /// INTERNAL - returns the avg of all models weights log probability
    /// </summary>
    protected double getLogProb(double[][] cw) {
        // Maps each weight w to 1 - 1/(1 - log10 w) and averages over all entries: w = 1 gives 0,
        // 0.1 gives 0.5, 0.01 about 0.667, and weights near 0 approach 1, so smaller weights score
        // higher. A weight of exactly 0 gives a term of 1; an empty matrix gives 0/0, which is
        // NaN.
        double sum = 0;
        int count = 0;
        for (int i = 0; i<cw.Length; i++) {
            for (int j = 0; j<cw[i].Length; j++) {
                sum += (1 - (1/ (1-Math.Log10(cw[i][j]))));
                count++;
            }
        }
        return sum/count;
    }

    /// <summary>
    /// INTERNAL - attempts to merge models ( worst first )
    /// </summary>
    protected bool attemptMerge(bool firstRemoval) {

        // Tries removing weak models while MERGEMODELS is set, keeping a removal only if the mean
        // residual over all row-model pairs falls after doTemper refits the reduced set. Unlike
        // attemptSplit, a successful round loops again, so several models can go in one call. It
        // stops when no candidate helps, fewer than three models remain, no model is flagged,
        // findWorstModel gives -1, or the process is aborted.
        bool modified = false;
        while (MERGEMODELS) {

            //check old residual relative to new

            if (Model.Length < 3) {
                //cannot remove class, do not merge
                break;
            }

            double oldResidual = 0;
            int count = 0;
            for (int i = 0; i < data.Length; i++) {

                for (int j = 0; j < Model.Length; j++) {
                    oldResidual += getResidual(i, Model[j]);
                    count++;
                }

            }
            // Averaging puts sets of different sizes on one scale: 10 rows give 30 pairs with 3
            // models and 20 after a removal.
            oldResidual /= count;

            int[] worsts;
            if (firstRemoval) {
                worsts = findWorstModels(Model);
            }
            else {
                worsts = new int[1];
                worsts[0] = findWorstModel(Model);
            }
            EMModel[] oldModel = new EMModel[Model.Length];
            Array.Copy(Model, oldModel, Model.Length);
            if (worsts.Length == 0) {
                break;
            }
            else if (worsts[0] == -1) {
                break;

            }

            int bestModel = -1;
            EMModel[] best = null;

                //try each one...
            for (int j = 0; j < worsts.Length; j++) {
                int worst = worsts[j];
                // Builds a set one shorter without the candidate: earlier entries are copied as
                // they are and later ones shift down one place. With four models and worst 1,
                // Model gets old 0, 2 and 3; when worst is the last index, the second copy is
                // skipped.
                Model = new EMModel[oldModel.Length-1];

                Array.Copy(oldModel, Model, worst);
                if (worst != Model.Length) Array.Copy(oldModel, worst+1, Model, worst, Model.Length-worst);

                // Each candidate is judged only after doTemper has refitted the reduced set, which
                // also replaces Model and Weights.
                doTemper();

                //measure difference.
                double newResidual = 0;
                count = 0;
                for (int i = 0; i < data.Length; i++) {

                    for (int k = 0; k < Model.Length; k++) {
                        newResidual += getResidual(i, Model[k]);
                        count++;
                    }

                }
                newResidual /= count;

                if (newResidual < oldResidual) {
                    oldResidual = newResidual;
                    best = new EMModel[Model.Length];
                    Array.Copy(Model, best, Model.Length);
                    bestModel = j;
                }

            }
            //just use the non-removal model
            if (bestModel == -1) {
                // No removal helped, so the set from before this round is restored and the loop
                // ends.
                Model = oldModel;
                break;
            }

            Model = best;
            //re-start, hopefully better
            modified = true;
            // An abort keeps the last accepted removal and returns.
            if (currentState == States.Aborted) {
                return modified;
            }
        }
        return modified;
    }

    /// <summary>
    /// Peforms a Temperature softened decay
    /// </summary>
    public void doTemper() {
        // With Temper, it runs one iterate pass, then a cooling and a heating sweep of
        // ResidualBeta. Each sweep runs iterate once per step from its best model so far and stops
        // at its first step that fails to improve. The sweep whose winner scores lower under the
        // original ResidualBeta is kept, and its factor is adopted. Without Temper, it runs
        // iterate once. Either way the closing lines rebuild Weights for the kept Model with
        // BaseBeta, unless an abort returns first.
        double globalBest = 0;
        double globalLogProb = 1;
        BestModel = Model;
        if (currentState == States.Aborted) {
            return;
        }
        if (Temper) {
            // BaseBeta is set to 1, so every weight computed during the sweeps uses a power of 1
            // whatever an earlier run left; the start ResidualBeta is saved and restored before
            // the winners are compared.
            BaseBeta = 1;
            double startResidualBeta = ResidualBeta;
            double globalResidual = double.PositiveInfinity;
            double globaltemp = BaseBeta;
            int iterations = 0;
            currentModel = Model;

            //add a single iteration...
            iterate();
            // Model now holds the once-iterated set: the start of both sweeps and the result kept
            // when neither improves.
            Model = currentModel;
            double[][] rr = new double[data.Length][];
            for (int i = 0; i < rr.Length; i++) {
                rr[i] = new double[currentModel.Length];
                for (int j = 0; j < rr[i].Length; j++)
                    rr[i][j] = getResidual(i, currentModel[j]);
            }

            double[][] weights = new double[data.Length][];
            for (int i = 0; i < weights.Length; i++) {
                weights[i] = getWeights(rr[i], BaseBeta);
            }

            Weights = weights;
            //parameter decreasion ( size descreasing from here )
            if (this.PassIterationEvent != null) this.PassIterationEvent(this, EventArgs.Empty);

            //mess with lower fuzzy parameter ( use greater whilst worsening ).


            // Boost Scalar monotonic decrease ...

            EMModel[] worstBestModel = Model;
            // Each step restarts from the best model this sweep has found and scores it under the
            // new ResidualBeta, before and after one iterate call. The step is accepted only if
            // the score falls. If 0.9 lowers the score and 0.81 does not, the sweep ends with the
            // 0.9 model and globaltemp 0.9.
            for (double changeFactor = STARTINGLOWERFP*LOWERTEMPERFACTOR;
                 changeFactor >= MINFP;
                 changeFactor *= LOWERTEMPERFACTOR) {

                addMessage("Setting Beta to " + changeFactor + " (cooling)");
                if (currentState == States.Aborted) {
                    return;
                }

                iterations++;
                currentModel = worstBestModel;
                // ResidualBeta changes what getResidual returns, so this step's two scores are
                // comparable with each other but not with other steps.
                ResidualBeta = changeFactor; //update parameter (residual power)


                //recalculate the weights
                rr = new double[data.Length][];
                for (int i = 0; i < rr.Length; i++) {
                    rr[i] = new double[currentModel.Length];
                    for (int j = 0; j < rr[i].Length; j++)
                        rr[i][j] = getResidual(i, currentModel[j]);
                }

                weights = new double[data.Length][];
                for (int i = 0; i < weights.Length; i++) {
                    weights[i] = getWeights(rr[i], BaseBeta);
                }

                // Measured under the new ResidualBeta, the same power used for newMean.
                double mean = sumBestResiduals(rr, weights);

                iterate(); // wait

                rr = new double[data.Length][];
                for (int i = 0; i < rr.Length; i++) {
                    rr[i] = new double[currentModel.Length];
                    for (int j = 0; j < rr[i].Length; j++)
                        rr[i][j] = getResidual(i, currentModel[j]);
                }

                weights = new double[data.Length][];
                for (int i = 0; i < weights.Length; i++) {
                    weights[i] = getWeights(rr[i], BaseBeta);
                }

                double newMean = sumBestResiduals(rr, weights);


                bool escape = false;
                if (newMean >= mean) {
                    escape = true;
                }
                if (USEGREENCUT && MAXITERATIONS <= iterations) {
                    escape = true;
                }
                // Cooling forces continuation while the step count is at or below
                // MINTEMPINCREMENTS; heating uses a strict comparison, and only without
                // USEGREENCUT. A value of 2 forces two cooling steps and one heating step; the
                // default 0 forces none.
                if (MINTEMPINCREMENTS >= iterations) {
                    escape = false;
                }

                if (newMean < mean) {
                    // Only an improving step moves the sweep's starting model forward; after a
                    // failed step, the next starts again from the last accepted one.
                    worstBestModel = currentModel;
                    globalResidual = newMean;
                    globaltemp = changeFactor;
                    Weights = weights;
                }
                if (escape) {
                    break;
                }
            }


            // Boost Scalar monotonic increase...

            double secondWorstResidual = double.PositiveInfinity;
            double secondWorstProb = 1;
            int iterations2 = 0;

            EMModel[] worstBestModel2 = Model;
            // Mirrors the cooling sweep with ResidualBeta rising by division, also starting from
            // the once-iterated Model, and records its best score and factor in
            // secondWorstResidual and secondWorstProb.
            for (double globalnorm2 = STARTINGUPPERFP/UPPERTEMPERFACTOR; globalnorm2 <= MAXFP;
                 globalnorm2 /= UPPERTEMPERFACTOR) {

                addMessage("Setting Beta to " + globalnorm2 + " (heating)");
                if (currentState == States.Aborted) {
                    return;
                }

                iterations2++;
                currentModel = worstBestModel2;
                ResidualBeta = globalnorm2;
                //recalculate the weights
                rr = new double[data.Length][];
                for (int i = 0; i < rr.Length; i++) {
                    rr[i] = new double[currentModel.Length];
                    for (int j = 0; j < rr[i].Length; j++)
                        rr[i][j] = getResidual(i, currentModel[j]);
                }

                weights = new double[data.Length][];
                for (int i = 0; i < weights.Length; i++) {
                    weights[i] = getWeights(rr[i], BaseBeta);
                }

                double mean = sumBestResiduals(rr, weights);

                iterate();

                rr = new double[data.Length][];
                for (int i = 0; i < rr.Length; i++) {
                    rr[i] = new double[currentModel.Length];
                    for (int j = 0; j < rr[i].Length; j++)
                        rr[i][j] = getResidual(i, currentModel[j]);
                }

                weights = new double[data.Length][];
                for (int i = 0; i < weights.Length; i++) {
                    weights[i] = getWeights(rr[i], BaseBeta);
                }

                double newMean = sumBestResiduals(rr, weights);


                bool escape = false;
                if (newMean >= mean) {
                    escape = true;
                }
                if (USEGREENCUT && MAXITERATIONS <= iterations2) {
                    escape = true;
                }
                if (!USEGREENCUT && MINTEMPINCREMENTS > iterations2) {
                    escape = false;
                }

                if (newMean < mean) {
                    worstBestModel2 = currentModel;
                    secondWorstResidual = newMean;
                    secondWorstProb = globalnorm2;
                    Weights = weights;
                }

                if (escape) {
                    break;
                }
            }
            // A sweep that never improved keeps an infinite residual. If only cooling improved,
            // heating stays infinite and cooling wins below; if only heating improved, the
            // infinite cooling residual lets heating win.
            ResidualBeta = startResidualBeta;
            if (!double.IsPositiveInfinity(globalResidual)) globalResidual = bestResidualSum(worstBestModel);
            if (!double.IsPositiveInfinity(secondWorstResidual)) secondWorstResidual = bestResidualSum(worstBestModel2);
            //pick the ends, or run another iteration the other way (both together)
            if (secondWorstProb == 1 && globaltemp == 1) {
                // With the default factors, both still at 1 means neither sweep accepted a step,
                // so the once-iterated set is kept with BaseBeta 1 and the restored ResidualBeta.
                BestModel = Model;
                BaseBeta = 1;
                lastModel = Model;
            }
            else if (secondWorstResidual < globalResidual) {
                // The loop with the lower best residual wins, and BaseBeta takes the factor of its
                // best step. ResidualBeta takes the same factor.
                BestModel = worstBestModel2;
                lastModel = worstBestModel2;
                BaseBeta = secondWorstProb;
                ResidualBeta = secondWorstProb;
            }
            else {
                // Equal residuals go to cooling, since heating needs a strictly lower one.
                BestModel = worstBestModel;
                lastModel = worstBestModel;

                BaseBeta = globaltemp;
                ResidualBeta = globaltemp;
            }

            if (currentState == States.Aborted) {
                return;
            }
            //rerun best; if paranoid
            Model = BestModel;
            rr = new double[data.Length][];
            for (int i = 0; i < rr.Length; i++) {
                rr[i] = new double[Model.Length];
                for (int j = 0; j < rr[i].Length; j++)
                    rr[i][j] = getResidual(i, Model[j]);
            }

            weights = new double[data.Length][];
            for (int i = 0; i < weights.Length; i++) {
                weights[i] = getWeights(rr[i], BaseBeta);
            }
            Weights = weights;
        }
        else {
            // Runs iterate once from Model: lowBest is -1, so the body executes only for temp 0.
            // The result becomes BestModel only if BestLikelyhood of its fresh weights exceeds
            // globalBest, which starts at 0, so an ordinary pass is kept; rows whose largest
            // weights are 0.9, 0.6 and 0.8 score 2.3.
            currentModel = BestModel;
            int sideRange = 1; //number present in global iteration precision search optimizer 
            int lowBest = -sideRange;
            int highBest = sideRange;

            for (int temp = 0; temp > lowBest; temp--) {

                if (currentState == States.Aborted) {
                    return;
                }

                double totalResidual = iterate();

                double persresidual = 0;
                double[][] rr = new double[data.Length][];
                for (int i = 0; i < rr.Length; i++) {
                    rr[i] = new double[currentModel.Length];
                    for (int j = 0; j < rr[i].Length; j++)
                        rr[i][j] = getResidual(i, currentModel[j]);
                }
                double[][] weights = new double[data.Length][];
                for (int i = 0; i < weights.Length; i++) {
                    weights[i] = getWeights(rr[i], BaseBeta);
                }
                Weights = weights;
                totalResidual = BestLikelyhood(weights);

                double logProb = getLogProb(weights);

                if (this.PassIterationEvent != null) this.PassIterationEvent(this, EventArgs.Empty);

                if (totalResidual > globalBest) {
                    BestModel = currentModel;
                    globalBest = totalResidual;
                    globalLogProb = logProb;
                }
            }
        }
        // Both branches end here. Model becomes the kept set and Weights are rebuilt with the
        // BaseBeta now in force; doAnalysis later recomputes them with power 1.
        Model = BestModel;
        double[][] bbrr = new double[data.Length][];
        for (int i = 0; i < data.Length; i++) {
            bbrr[i] = new double[Model.Length];
            for (int j = 0; j < Model.Length; j++) {
                bbrr[i][j] = getResidual(i, Model[j]);
            }
        }

        Weights = new double[data.Length][];
        for (int i = 0; i < Weights.Length; i++) {
            Weights[i] = getWeights(bbrr[i], BaseBeta);
        }
    }

    /// <summary>
    /// Returns the sum of the highest probabilities of each matrix elements
    /// </summary>
    public double BestLikelyhood(double[][] weights) {
        // Adds each row's largest weight. With rows normalised by getWeights, each row contributes
        // between 1/m and 1 for m models, so n rows give between n/m and n. A row with no entries
        // throws.
        double sum = 0;
        for (int i = 0; i < weights.Length; i++) {
            double best = weights[i][0];

            for (int j = 1; j < weights[i].Length; j++) {
                if (best < weights[i][j]) best = weights[i][j];
            }
            sum += best;
        }
        return sum;
    }

    /// <summary>
    /// Returns a probability matrix removing all model columns where there are only zeroes.
    /// </summary>
    public double[][] removeZeroProbs(double[][] weights) {
        // Drops every model column that is zero in all rows. zeroes counts columns with at least
        // one non-zero entry; when that is every column, the input array itself comes back,
        // otherwise a new matrix keeps the remaining columns in order. {{0.5, 0, 0.5}, {1, 0, 0}}
        // becomes {{0.5, 0.5}, {1, 0}}. The first row sets the column count, so an empty matrix
        // throws.
        bool[] zeroProbs = new bool[weights[0].Length];
        int zeroes = 0;
        for (int j = 0; j < weights[0].Length; j++) {
            zeroProbs[j] = true;
            for (int i = 0; i < weights.Length; i++) {
                if (weights[i][j] != 0) {
                    zeroProbs[j] = false;
                    zeroes++;
                    break;
                }
            }
        }
        if (zeroes == weights[0].Length) return weights;
        double[][] zeroWeights = new double[weights.Length][];
        for (int i = 0; i < zeroWeights.Length; i++) {
            zeroWeights[i] = new double[zeroes];
            int count = 0;
            for (int j = 0; j < weights[i].Length; j++) {
                if (!zeroProbs[j]) {
                    zeroWeights[i][count] = weights[i][j];
                    count++;
                }
            }

        }
        return zeroWeights;
    }

    /// <summary>
    /// Returns the sum of the exponentials of all weights
    /// </summary>
    public double LogLikelyhood(double[][] weights) {
        // Adds exp of every entry; for weights between 0 and 1, each adds between 1 and e, so
        // {{0.5, 0.5}} gives about 3.297.
        double sum = 0;
        for (int i = 0; i < weights.Length; i++) {
            for (int j = 0; j < weights[i].Length; j++) {
                sum += (Math.Exp(weights[i][j]));

            }
        }
        return sum;
    }

    /// <summary>
    /// Runs a small fixed example through the linear model.
    /// </summary>
    public static void Test() {
        // The random 100 by 10 matrix and the 50 selections are replaced before any model sees
        // them. What reaches LinearEM is 15 fixed two-column points and four seed selections of
        // two rows each: rows 0 and 1, 3 and 6, 7 and 8, and 9 and 10.
        int rows = 100;
        int columns = 10;
        double[,] testData = new double[rows, columns];
        Random rand = new Random();
        for (int i = 0; i < testData.GetLength(0); i++) {
            for (int j = 0; j < testData.GetLength(1); j++) {
                testData[i, j] = rand.NextDouble() * rand.NextDouble() * i;
            }
        }
        Selection[] testComponents = new Selection[50];
        for (int i = 0; i < testComponents.Length; i++) {
            testComponents[i] = new Selection(testData.GetLength(0), false);
            for (int j = 0; j < testComponents[i].Length; j++) {
                // Selection i marks rows whose index is a multiple of i + 1: selection 0 marks all
                // rows, selection 1 every second row.
                if (j % (i + 1) == 0) {
                    testComponents[i][j] = true;
                }
            }
        }

        testData = new double[,] {
            {1, 1}, {1, 2}, {2, 2}, {1, 3}, {10, 1}, {10, 2}, {10, 10}, {10, 9},
            {9, 9}, {9, 10}, {5, 5}, {6, 6}, {1, 10}, {2, 10}, {1, 9}
        };
        testComponents = new Selection[4];
        testComponents[0] = new Selection(testData.GetLength(0));
        testComponents[1] = new Selection(testData.GetLength(0));
        testComponents[2] = new Selection(testData.GetLength(0));
        testComponents[3] = new Selection(testData.GetLength(0));
        testComponents[0][0] = true;
        testComponents[0][1] = true;
        testComponents[1][3] = true;
        testComponents[1][6] = true;
        testComponents[2][7] = true;
        testComponents[2][8] = true;
        testComponents[3][9] = true;
        testComponents[3][10] = true;

        AbstractEM[] ems = new AbstractEM[] { new LinearEM() };
        foreach (AbstractEM em in ems) {
            em.Data = new PopulatedMatrix(testData, testData.GetLength(0), testData.GetLength(1));
            em.components = testComponents;
            em.Temper = true;
            // Model is built from the seeds before doAnalysis, which runs here synchronously on
            // the calling thread with Temper on.
            em.Model = em.getModelFromComponents(testComponents);
            em.doAnalysis();
            Console.WriteLine(em);
        }
    }

    /// <summary>
    /// INTERNAL - returns all models whose strongest membership is below 0.9
    /// </summary>
    protected int[] findWorstModels(EMModel[] oldmodels) {
        // Weights each row with a power of 1 rather than BaseBeta, then gathers each model's
        // weights over all rows. A model is flagged when even its highest weight on any row is
        // below 0.9: one peaking at 0.85 is flagged, one reaching 0.95 is not. Indices come out
        // ascending, and the result may be empty.
        double[][] rr = new double[data.Length][];
        for (int i = 0; i < data.Length; i++) {
            rr[i] = new double[oldmodels.Length];
            for (int j = 0; j < oldmodels.Length; j++) {
                rr[i][j] = getResidual(i, oldmodels[j]);
            }
        }
        double[][] weights = new double[data.Length][];
        for (int i = 0; i < weights.Length; i++) {
            weights[i] = getWeights(rr[i], 1);
        }
        ArrayList worsts = new ArrayList();
        double[][] modelWeights = new double[oldmodels.Length][];
        for (int i = 0; i < modelWeights.Length; i++) {
            modelWeights[i] = new double[data.Length];
            for (int j = 0; j < modelWeights[i].Length; j++) modelWeights[i][j] = weights[j][i];
        }
        for (int i = 0; i < modelWeights.Length; i++) {
            Array.Sort(modelWeights[i]);
            Array.Reverse(modelWeights[i]);
        }
        for (int i = 0; i < modelWeights.Length; i++) {
            if (modelWeights[i][0] < 0.9) worsts.Add(i);
        }
        int[] result = new int[worsts.Count];
        Array.Copy(worsts.ToArray(), result, result.Length);
        return result;
    }

    /// <summary>
    /// INTERNAL - returns the single worst model, or -1 when models are jointly worst
    /// </summary>
    protected int findWorstModel(EMModel[] oldmodels) {
        // Ranks each model's weights from highest to lowest and compares models rank by rank,
        // returning the first model that alone holds the smallest weight at a rank. A tie for the
        // smallest value moves on to the next rank; -1 comes back if every rank ties or there are
        // no rows. Top weights {0.95, 0.8, 0.99} pick model 1; tops {0.8, 0.8, 0.99} tie, so the
        // second-highest weights decide.
        double[][] rr = new double[data.Length][];
        for (int i = 0; i < data.Length; i++) {
            rr[i] = new double[oldmodels.Length];
            for (int j = 0; j < oldmodels.Length; j++) {
                rr[i][j] = getResidual(i, oldmodels[j]);
            }
        }
        double[][] weights = new double[data.Length][];
        for (int i = 0; i < weights.Length; i++) {
            weights[i] = getWeights(rr[i], 1);
        }
        int worst = -1;
        double lowest = 1;
        double[][] modelWeights = new double[oldmodels.Length][];
        for (int i = 0; i < modelWeights.Length; i++) {
            modelWeights[i] = new double[data.Length];
            for (int j = 0; j < modelWeights[i].Length; j++) modelWeights[i][j] = weights[j][i];
        }
        for (int i = 0; i < modelWeights.Length; i++) {
            Array.Sort(modelWeights[i]);
            Array.Reverse(modelWeights[i]);
        }
        for (int i = 0; i < modelWeights[0].Length; i++) {
            worst = -1;
            // Starting above 1 lets the first model set lowest at every rank, since normalised
            // weights do not exceed 1.
            lowest = 1.1;
            for (int j = 0; j < modelWeights.Length; j++) {
                if (lowest > modelWeights[j][i]) {
                    lowest = modelWeights[j][i];
                    worst = j;
                }
                else if (lowest == modelWeights[j][i]) {
                    worst = -1;
                }
            }
            if (worst != -1) {
                break;
            }
        }
        return worst;
    }

    /// <summary>
    /// Private entry point marked single-threaded apartment; it only runs Test.
    /// </summary>
    [STAThread]
    private static void aMain(string[] args) {
        Test();
    }

    private enum FittingMode : int {
        BAYSE = 0,
        WEIGHTED = 1,
        MODEL = 2,
    }
}
}
