/*
 * Fits a latent-topic factorisation to a non-negative samples-by-genes matrix: each cell (d,w) is
 * modelled as the sum over topics z of p(z)·p(w|z)·p(d|z), and the model is fitted by tempered EM.
 * Three parameter sets are kept: prev (the last accepted parameters, which EM reads), current
 * (what the latest EM step wrote, not yet accepted) and best (kept across restarts). iterate
 * accepts a step only if the log-likelihood on the validation matrix rises by at least anealcue
 * and the average cell likelihood does not fall; otherwise it lowers beta and retries from prev.
 * The call order is: construct, optionally set the seed arrays, call iterateWithRestarts, then
 * read the best arrays through the getters.
 */
using System;

namespace com.elvanex
{

  public class OptAspect
  {
    private double[,] data;
    // data - data matrix rows are samples/diseases, columns are genes

    private double[,] testData;
    // test data - same layout as data

    private int sizeD;
    // number of samples/diseases

    private int sizeW;
    // number of genes

    private int sizeZ;
    // number of topics

    private double betaMin;
    // beta is the iteration control first set at betastart

    private double startBeta;
    /// <summary>
    /// Current temperature (exponent) for tempered EM. Each iterate resets it to startBeta and
    /// multiplies it by betaModifier after every rejected step; the loop stops once it is no longer
    /// above betaMin.
    /// </summary>
    private double beta;
    /// <summary>
    /// Minimum gain in validation log-likelihood a step needs in order to be accepted.
    /// </summary>
    private double anealcue;
    /// <summary>
    /// Factor applied to beta after each rejected step; only a value below 1 brings beta toward
    /// betaMin.
    /// </summary>
    private double betaModifier;

    /// <summary>
    /// When set before initializeParameters runs, this replaces the random starting values and is
    /// indexed [gene, topic]. Its topic columns are still divided by their sums, so unnormalised
    /// seeds are accepted.
    /// </summary>
    public double[,] seedPwz;
    //Seed for p(w|z) with normalized gene rows per topic column

    public double[,] seedPdz;
    //Seed for p(d|z) with normalized disease rows per topic column

    public double[] seedPz;
    // p(z) ... 


    private double[] p_z_current;
    /// <summary>
    /// Jagged arrays indexed [gene][topic] and [sample][topic]; every topic column sums to 1 after
    /// normalisation.
    /// </summary>
    private double[][] p_w_z_current;

    //p(w|z)
    private double[][] p_d_z_current;

    //p(d|z)
    private double[] p_z_prev;

    //p(z) ...         
    private double[][] p_w_z_prev;

    //p(w|z)
    private double[][] p_d_z_prev;

    //p(d|z)
    private double[] p_z_best;
    private double[][] p_w_z_best; //p(w|z)
    private double[][] p_d_z_best; //p(d|z)
    /// <summary>
    /// Starts at negative infinity so that the first restart with a finite validation
    /// log-likelihood can become best.
    /// </summary>
    private double bestTestLL = Double.NegativeInfinity;
    /// <summary>
    /// Starts at 0, so a restart becomes best only if its average likelihood is positive.
    /// </summary>
    private double bestA = 0;
    /// <summary>
    /// Number of cells in the training matrix (rows × columns), counted in the constructor; used as
    /// the divisor for p(z).
    /// </summary>
    private int R;

    /// <summary>
    /// Counts accepted EM steps only; rejected steps do not use up an iteration.
    /// </summary>
    private int numberOfIterations;

    /// <summary>
    /// Total number of iterate runs, including the first; values below 1 still give one run.
    /// </summary>
    private int numberOfRestarts;


    /// <summary>
    /// Sample and gene counts are taken from train. validate must have the same shape because every
    /// likelihood routine indexes it with the same d and w as the parameter arrays.
    /// </summary>
    public OptAspect(int sizeZ, double[,] train, double[,] validate, int numberOfIterations, int numberOfRestarts, double betastart, double betastop, double anealcue, double betaModifier)
    {
        this.numberOfRestarts = numberOfRestarts;
        this.numberOfIterations = numberOfIterations;
        this.sizeZ = sizeZ;
        sizeD = train.GetLength(0);
        sizeW = train.GetLength(1);
        startBeta = betastart;
        beta = startBeta;
        betaMin = betastop;
        this.anealcue = anealcue;
        this.betaModifier = betaModifier;

        if (train.GetLength(1) != validate.GetLength(1))
            throw new System.Exception("Training and validation column dimensions are not the same! train: " + train.GetLength(1) + " test: " + validate.GetLength(1));

        // Column counts already match here, so equal total element counts means equal row counts
        // whenever there is at least one column.
        if (train.Length != validate.Length)
            throw new System.Exception("Training and validation row dimensions are not the same! train: " + train.Length + " test: " + validate.Length);

        data = train;
        testData = validate;

        p_z_prev = new double[sizeZ];
        p_w_z_prev = new double[sizeW][];

        for (int u = 0; u < p_w_z_prev.Length; u++)
            p_w_z_prev[u] = new double[sizeZ];

        p_d_z_prev = new double[sizeD][];

        for (int u = 0; u < p_d_z_prev.Length; u++)
            p_d_z_prev[u] = new double[sizeZ];
        
        p_z_current = new double[sizeZ];
        p_w_z_current = new double[sizeW][];

        for (int u = 0; u < p_w_z_current.Length; u++)
            p_w_z_current[u] = new double[sizeZ];

        p_d_z_current = new double[sizeD][];

        for (int u = 0; u < p_d_z_current.Length; u++)
            p_d_z_current[u] = new double[sizeZ];

        p_z_best = new double[sizeZ];
        p_w_z_best = new double[sizeW][];

        for (int u = 0; u < p_w_z_best.Length; u++)
            p_w_z_best[u] = new double[sizeZ];

        p_d_z_best = new double[sizeD][];

        for (int u = 0; u < p_d_z_best.Length; u++)
            p_d_z_best[u] = new double[sizeZ];

        // Leaves R equal to rows × columns; for example, a 4×3 training matrix gives R = 12.
        for (int i = 0; i < sizeD; i++)
            for (int j = 0; j < data.GetLength(1); j++)
                R++;

    }

    /// <summary> Each observed entry i,j (normally word,gene) in p(w|d) is mapped to a latent class of  
    /// "topic" z via a probabilistic assignment 'a'. 'a' is a vector of n probabilities adjacent
    /// to entry i,j where n is the number of classes. The probability a(i,j,z) is the conditional
    /// of the observation i,j being in topic z given the data row D.... a(i,j,z) = P(z|w,d)...
    ///  
    ///  
    ///  Then p(d|z) p(w|z) for each entry i,j are calculated and normalized for each z.
    /// </summary>
    public void initializeParameters()
    {

        int z, d;
        double normalizer;
        // A new unseeded Random is created on each call, so every restart draws its own random
        // start.
        System.Random ra = new System.Random();

        normalizer = 0;
        for (z = 0; z < sizeZ; z++)
        {
            if (seedPz != null)
                p_z_prev[z] = seedPz[z];
            else
                p_z_prev[z] = (double)(ra.NextDouble() * ra.NextDouble());

            normalizer += p_z_prev[z];
        }

        // Rescales p(z) to sum to 1; for example, draws 0.2 and 0.6 become 0.25 and 0.75.
        for (z = 0; z < sizeZ; z++)
            p_z_prev[z] = p_z_prev[z] / (double)normalizer;


        // Here d is a topic index. Each topic column of p(w|z) is filled, then divided by its own
        // sum.
        for (d = 0; d < sizeZ; d++)
        {
            normalizer = 0;
            double num;

            for (int w = 0; w < sizeW; w++)
            {
                // The random draw is taken even when a seed is used, so the sequence of calls to
                // Random is the same either way.
                num = ra.NextDouble() * ra.NextDouble();

                if (seedPwz != null)
                    p_w_z_prev[w][d] = seedPwz[w, d];

                else
                    p_w_z_prev[w][d] = (double)num;

                normalizer += p_w_z_prev[w][d];

            }

            for (int w = 0; w < sizeW; w++)
                p_w_z_prev[w][d] = p_w_z_prev[w][d] / (double)normalizer;

        }

        // Same per-topic normalisation for p(d|z); d again indexes topics, and i indexes samples.
        for (d = 0; d < sizeZ; d++)
        {

            normalizer = 0;
            double num;

            for (int i = 0; i < sizeD; i++)
            {
                num = (double)(ra.NextDouble() * ra.NextDouble());

                if (seedPdz != null)
                    p_d_z_prev[i][d] = seedPdz[i, d];
                else
                    p_d_z_prev[i][d] = (double)num;

                normalizer += p_d_z_prev[i][d];
            }

            for (int i = 0; i < sizeD; i++)
                p_d_z_prev[i][d] = p_d_z_prev[i][d] / (double)normalizer;

        }

    }


    /// <summary>
    /// Accepts a step. The values are copied element by element, so the prev arrays stay the same
    /// objects.
    /// </summary>
    private void setPrevToCurrent()
    {
        for (int z = 0; z < sizeZ; z++)
            p_z_prev[z] = p_z_current[z];

        for (int w = 0; w < sizeW; w++)
            for (int z = 0; z < sizeZ; z++)
                p_w_z_prev[w][z] = p_w_z_current[w][z];

        for (int d = 0; d < sizeD; d++)
            for (int z = 0; z < sizeZ; z++)
                p_d_z_prev[d][z] = p_d_z_current[d][z];

    }



    /// <summary>
    /// Used after restarts so that methods reading current, such as getAverageLikelihood, see the
    /// best parameters.
    /// </summary>
    public void setCurrentToBest()
    {
        for (int z = 0; z < sizeZ; z++)
            p_z_current[z] = p_z_best[z];

        for (int w = 0; w < sizeW; w++)
            for (int z = 0; z < sizeZ; z++)
                p_w_z_current[w][z] = p_w_z_best[w][z];

        for (int d = 0; d < sizeD; d++)
            for (int z = 0; z < sizeZ; z++)
                p_d_z_current[d][z] = p_d_z_best[d][z];

    }


    /// <summary>
    /// Copies values into the existing best arrays, so arrays already returned by the getters also
    /// see the update.
    /// </summary>
    private void setBestToCurrent()
    {
        for (int z = 0; z < sizeZ; z++)
            p_z_best[z] = p_z_current[z];

        for (int w = 0; w < sizeW; w++)
            for (int z = 0; z < sizeZ; z++)
                p_w_z_best[w][z] = p_w_z_current[w][z];

        for (int d = 0; d < sizeD; d++)
            for (int z = 0; z < sizeZ; z++)
                p_d_z_best[d][z] = p_d_z_current[d][z];

    }


    /// <summary>
    /// Records the last accepted parameters of a run as best.
    /// </summary>
    private void setBestToPrev()
    {
        for (int z = 0; z < sizeZ; z++)
            p_z_best[z] = p_z_prev[z];

        for (int w = 0; w < sizeW; w++)
            for (int z = 0; z < sizeZ; z++)
                p_w_z_best[w][z] = p_w_z_prev[w][z];

        for (int d = 0; d < sizeD; d++)
            for (int z = 0; z < sizeZ; z++)
                p_d_z_best[d][z] = p_d_z_prev[d][z];

    }


    /// <summary>
    /// Puts best into prev so that jointEstimate and the validation methods reading prev evaluate
    /// the best model.
    /// </summary>
    public void setPrevToBest()
    {
        for (int z = 0; z < sizeZ; z++)
            p_z_prev[z] = p_z_best[z];

        for (int w = 0; w < sizeW; w++)
            for (int z = 0; z < sizeZ; z++)
                p_w_z_prev[w][z] = p_w_z_best[w][z];

        for (int d = 0; d < sizeD; d++)
            for (int z = 0; z < sizeZ; z++)
                p_d_z_prev[d][z] = p_d_z_best[d][z];

    }



    /// <summary>
    /// Model probability of cell (d,w) from the prev parameters. For example, p(z)=[0.5,0.5],
    /// p(w|z)=[0.2,0.4] and p(d|z)=[0.1,0.3] give 0.5·0.02 + 0.5·0.12 = 0.07.
    /// </summary>
    public double jointEstimate(int indexD, int indexW)
    {
        int z;

        double p = 0;

        for (z = 0; z < sizeZ; z++)
        {
            p = p + p_z_prev[z] * p_w_z_prev[indexW][z] * p_d_z_prev[indexD][z];
        }

        return p;
    }


    /// <summary>
    /// Same sum over topics, read from the current parameters.
    /// </summary>
    public double jointEstimateCurrent(int indexD, int indexW)
    {
        int z;

        double p = 0;

        for (z = 0; z < sizeZ; z++)
        {
            p = p + p_z_current[z] * p_w_z_current[indexW][z] * p_d_z_current[indexD][z];
        }

        return p;
    }


    /// <summary>
    /// Same sum over topics, read from the best parameters.
    /// </summary>
    public double jointEstimateBest(int indexD, int indexW)
    {
        int z;

        double p = 0;

        for (z = 0; z < sizeZ; z++)
        {
            p = p + p_z_best[z] * p_w_z_best[indexW][z] * p_d_z_best[indexD][z];
        }

        return p;
    }


    /// <summary>
    /// Tempered joint used as the E-step denominator, with the per-topic product raised to beta.
    /// With beta 1 it equals jointEstimate; with beta 0.5 the example above gives 0.5·√0.02 +
    /// 0.5·√0.12 ≈ 0.244.
    /// </summary>
    private double jointEstimateBeta(int indexD, int indexW)
    {
        int z;

        double p = 0;

        for (z = 0; z < sizeZ; z++)
        {
            p = p + p_z_prev[z] * System.Math.Pow((p_w_z_prev[indexW][z] * p_d_z_prev[indexD][z]), beta);
        }

        return p;
    }


    /// <summary> The log-LogLikelihood that the data D is generated by the combined probabilistic model.
    /// </summary>
    public double logLikelihood()
    {
        int d, w;
        double p = 0;
        double jointest = 0;

        try
        {
            // Sums count × log p(d,w) over all training cells, using the prev parameters.
            for (d = 0; d < sizeD; d++)
                for (w = 0; w < data.GetLength(1); w++)
                {
                    jointest = System.Math.Log(jointEstimate(d, w));

                    // A cell whose modelled probability is 0 gives a log of negative infinity.
                    // Such a cell is skipped, so it adds nothing instead of making the total
                    // negative infinity.
                    if (jointest == Double.NegativeInfinity) continue;

                    p = p + data[d, w] * jointest;
                }
        }
        catch (System.Exception e)
        {
            // On an exception the message is printed, and the sum gathered so far is returned.
            System.Console.WriteLine(e);
        }

        return p;
    }

    /// <summary>
    /// Validation-matrix log-likelihood of the prev (accepted) parameters, which iterate uses as
    /// the baseline a new step must beat.
    /// </summary>
    public double validateDataLogLikelihood()
    {
        int d, w;
        double p = 0;
        double jointest = 0;

        try
        {
            for (d = 0; d < sizeD; d++)
                for (w = 0; w < testData.GetLength(1); w++)
                {
                    jointest = System.Math.Log(jointEstimate(d, w));

                    if (jointest == Double.NegativeInfinity) continue;

                    p = p + testData[d, w] * jointest;
                }
        }
        catch (System.Exception e)
        {
            System.Console.WriteLine(e);
        }

        return p;
    }


    /// <summary>
    /// Validation log-likelihood of the current parameters, meaning the step that is waiting to be
    /// accepted or rejected.
    /// </summary>
    public double validateCurrentLogLikelihood()
    {
        int d, w;
        double p = 0;
        double jointest = 0;

        try
        {
            for (d = 0; d < sizeD; d++)
                for (w = 0; w < testData.GetLength(1); w++)
                {
                    jointest = System.Math.Log(jointEstimateCurrent(d, w));

                    if (jointest == Double.NegativeInfinity) continue;

                    p = p + testData[d, w] * jointest;
                }
        }
        catch (System.Exception e)
        {
            System.Console.WriteLine(e);
        }

        return p;
    }


    /// <summary>
    /// Validation log-likelihood of the best parameters.
    /// </summary>
    public double bestDataLogLikelihood()
    {
        int d, w;
        double p = 0;
        double jointest = 0;

        try
        {
            for (d = 0; d < sizeD; d++)
                for (w = 0; w < testData.GetLength(1); w++)
                {
                    jointest = System.Math.Log(jointEstimateBest(d, w));

                    if (jointest == Double.NegativeInfinity) continue;

                    p = p + testData[d, w] * jointest;
                }
        }
        catch (System.Exception e)
        {
            System.Console.WriteLine(e);
        }

        return p;
    }


    /// <summary> Each iteration is deemed to be one expectation step and one maximization step.
    /// </summary>
    public double interleavedIterationEM()
    {
        int z;

        double nextnormalizer_z;
        // Holds, for each topic, the expected count of observations assigned to it; this is the
        // shared denominator for the p(w|z) and p(d|z) updates.
        double[] next_p_z = new double[sizeZ];

        //p(z) ... sizeW X sizeD X sizeZ
        double next_p_z_helper = 0;

        int d, w;

        for (z = 0; z < sizeZ; z++)
        {

            next_p_z_helper = 0;

            for (d = 0; d < sizeD; d++)
                for (w = 0; w < data.GetLength(1); w++)
                {
                    // Adds count × tempered posterior p(z|d,w). With beta 1 and the example from
                    // jointEstimate, topic 0's share is 0.01/0.07 = 1/7, so a cell with count 7
                    // adds 1 here. Each term calls jointEstimateBeta again, so each of the three
                    // passes costs about sizeD·sizeW·sizeZ² operations.
                    next_p_z_helper += (data[d, w] * p_z_prev[z] * System.Math.Pow((p_d_z_prev[d][z] * p_w_z_prev[w][z]), beta) / jointEstimateBeta(d, w));
                }

            next_p_z[z] = next_p_z_helper;
        }

        next_p_z_helper = 0;
        //p(w|z) ... sizeW X sizeD X sizeZ
        for (w = 0; w < sizeW; w++)
        {
            for (z = 0; z < sizeZ; z++)
            {

                for (d = 0; d < data.GetLength(0); d++)
                {
                    next_p_z_helper = next_p_z_helper + data[d, w] * p_z_prev[z] * System.Math.Pow((p_d_z_prev[d][z] * p_w_z_prev[w][z]), beta) / jointEstimateBeta(d, w);
                }
                // Expected count for (gene w, topic z) divided by the topic's total gives the
                // M-step estimate of p(w|z).
                p_w_z_current[w][z] = (double)next_p_z_helper / next_p_z[z];

                next_p_z_helper = 0;

            }
        }

        //p(d|z) ... sizeW X sizeD X sizeZ
        next_p_z_helper = 0;
        for (d = 0; d < sizeD; d++)
        {
            for (z = 0; z < sizeZ; z++)
            {

                for (w = 0; w < data.GetLength(1); w++)
                {
                    next_p_z_helper = next_p_z_helper + data[d, w] * p_z_prev[z] * System.Math.Pow((p_d_z_prev[d][z] * p_w_z_prev[w][z]), beta) / jointEstimateBeta(d, w);
                }
                // Same M-step for p(d|z), summing over genes instead of samples.
                p_d_z_current[d][z] = (double)next_p_z_helper / (double)next_p_z[z];

                next_p_z_helper = 0;

            }
        }


        // Dividing by R scales every topic by the same amount, so after the normalisation below
        // p(z) is simply next_p_z divided by its sum.
        for (z = 0; z < sizeZ; z++)
            p_z_current[z] = (double)next_p_z[z] / R;

        //p(z) ...     

        nextnormalizer_z = 0;

        for (z = 0; z < sizeZ; z++)
            nextnormalizer_z = nextnormalizer_z + p_z_current[z];

        for (z = 0; z < sizeZ; z++)
            p_z_current[z] = p_z_current[z] / (double)nextnormalizer_z;


        double normalizer;

        // Here w indexes topics and z indexes genes; each topic column of p(w|z) is rescaled to
        // sum to 1.
        for (w = 0; w < sizeZ; w++)
        {

            normalizer = 0;

            for (z = 0; z < sizeW; z++)
                normalizer += p_w_z_current[z][w];


            for (z = 0; z < sizeW; z++)
                p_w_z_current[z][w] = p_w_z_current[z][w] / (double)normalizer;

        }

        // Here d indexes topics and z indexes samples; each topic column of p(d|z) is rescaled to
        // sum to 1.
        for (d = 0; d < sizeZ; d++)
        {

            normalizer = 0;

            for (z = 0; z < sizeD; z++)
                normalizer += p_d_z_current[z][d];

            for (z = 0; z < sizeD; z++)
            {
                p_d_z_current[z][d] = p_d_z_current[z][d] / (double)normalizer;
            }


        }

        // logLikelihood reads prev, which this method does not change, so the returned training
        // value belongs to the parameters the step started from.
        return logLikelihood();

    }


    /// <summary>
    /// One annealed EM run from a fresh random or seeded start. At the end it may copy the run's
    /// last accepted parameters into best.
    /// </summary>
    private void iterate()
    {

        double newA, lastA;

        int i = 0;

        System.Console.WriteLine("inside iterate. Going for " + this.numberOfIterations);

        initializeParameters();

        // Beta must be reset because the previous run may have lowered it below betaMin.
        beta = startBeta;

        // Baseline average likelihood of the starting parameters; a step with a lower average is
        // rejected.
        lastA = getAverageLikelihoodPrev();

        System.Console.WriteLine("Starting average likelihood: " + lastA);

        System.Console.WriteLine("iteration\ttrainLogLikelihood\ttestLogLikelihood\tAvg. Likelihood");

        double currentTrainLL = Double.NegativeInfinity;
        double prevTestLL = validateDataLogLikelihood();
        double currentTestLL = Double.NegativeInfinity;

        Console.WriteLine("first ll is {0}", prevTestLL);

        newA = 1;

        // The loop ends when numberOfIterations steps have been accepted or beta falls to betaMin
        // or below. For example, with beta 1, betaModifier 0.9 and betaMin 0.5, the seventh
        // rejection gives 0.9⁷ ≈ 0.478 and stops the loop.
        while ((i < numberOfIterations) && (beta > betaMin))
        {

            currentTrainLL = interleavedIterationEM();
            currentTestLL = validateCurrentLogLikelihood();
            newA = getAverageLikelihood();

            System.Console.WriteLine(i + "\t" + currentTrainLL + "\t" + currentTestLL + "\t" + newA);

            //Convergence criteria
            if ((currentTestLL - this.anealcue < prevTestLL) || (newA < lastA))
            {
                System.Console.WriteLine("crruent: " + currentTestLL + " and prev " + prevTestLL);

                System.Console.WriteLine("Overfitting. Updating beta. old: " + lastA + " new: " + newA);

                // On rejection, prev is left as it is; the next step recomputes from the same prev
                // with the smaller beta.
                currentTestLL = prevTestLL;

                beta = beta * betaModifier;

                System.Console.WriteLine("Beta has changed, now :  " + beta);

                // Cancels the increment below, so a rejected step does not count toward
                // numberOfIterations.
                i = i - 1;

            }
            else
            {

                // Acceptance: the new average, the new parameters and the new validation
                // log-likelihood all become the baseline for the next step.
                lastA = newA;

                setPrevToCurrent();

                PrintVector(p_z_current);

                prevTestLL = currentTestLL;

            }

            i++;
        }

        System.Console.WriteLine("newA: " + newA + " lastA " + lastA + " bestA " + bestA + " prevTestLL: " + prevTestLL + " currentTestLL " + currentTestLL + " bestTestLL " + bestTestLL);

        if ((newA > lastA) && (newA > bestA) && (currentTestLL > prevTestLL))
        {
            System.Console.WriteLine(" newA > lastA && newA > bestA  ");

            if (currentTestLL > bestTestLL)
            {

                System.Console.WriteLine("Updateing best w current");

                setBestToCurrent();

                bestTestLL = currentTestLL;
                bestA = newA;
            }
        }
        else
        {

            System.Console.WriteLine("in else");

            // Best is taken from prev, which holds the run's last accepted parameters. Both their
            // average likelihood and their validation log-likelihood must beat the stored best.
            if (lastA > bestA)
                if (prevTestLL > bestTestLL)
                {

                    System.Console.WriteLine("Updating best w prev");

                    bestTestLL = prevTestLL;
                    setBestToPrev();
                    bestA = lastA;
                }

        }

    }


    /// <summary>
    /// Writes the values tab-separated on one line; used to show p(z) after each accepted step.
    /// </summary>
    public void PrintVector(double[] vv)
    {
        for (int i = 0; i < vv.Length; i++)
            System.Console.Write(vv[i] + "\t");

        System.Console.Write(System.Environment.NewLine);
    }

    /// <summary> Iterate until objective function is maximized.
    /// </summary>
    public void iterateWithRestarts()
    {

        int improvements = 0;

        double startingbestLL = bestTestLL;
        // The first run always happens, so at least one run takes place even when numberOfRestarts
        // is 0 or less.
        iterate();

        System.Console.WriteLine("RESTART\tLogLikelihood\tTestDataLogLikelihood");
        // Both figures are read from prev, which means the last accepted parameters of this run
        // and not necessarily the best.
        System.Console.WriteLine((0 + "\t" + logLikelihood() + "\t" + validateDataLogLikelihood()));
        if (bestTestLL > startingbestLL)
            improvements++;

        // Adds numberOfRestarts − 1 further runs. Each one starts from new parameters, while best
        // carries over between runs.
        for (int i = 0; i < numberOfRestarts - 1; i++)
        {
            iterate();

            System.Console.WriteLine("RESTART\tLogLikelihood\tTestDataLogLikelihood");
            System.Console.WriteLine((i + 1 + "\t" + logLikelihood() + "\t" + validateDataLogLikelihood()));

            if (bestTestLL > startingbestLL)
                improvements++;
        }


        // Both prev and current are loaded from best, so the final report and any later calls that
        // read prev or current describe the best model.
        setPrevToBest();

        setCurrentToBest();

        System.Console.WriteLine(						                 
            " FINAL LOG-LIKELIHOOD "
                            + validateDataLogLikelihood()
                            + " Avg. Likelihood: "
                            + getAverageLikelihood());

    }


    /// <summary>
    /// Prints the column sums of the prev arrays: one sum for p(z), then one per topic for each
    /// conditional. Every value should be close to 1 after initialisation or after an accepted
    /// step.
    /// </summary>
    public void checkSumToOne()
    {

        int i;
        double sum = 0;

        System.Console.WriteLine(" checking p(z) ... ");

        for (int k = 0; k < sizeZ; k++)
            sum = sum + p_z_prev[k];

        System.Console.WriteLine(" sum = " + sum);

        sum = 0;

        System.Console.WriteLine(" checking p(d|z) ... ");

        for (int k = 0; k < sizeZ; k++)
        {

            for (i = 0; i < sizeD; i++)
                sum = sum + p_d_z_prev[i][k];

            System.Console.WriteLine(" sum = " + sum);
            sum = 0;

        }

        sum = 0;

        System.Console.WriteLine(" checking p(d|z) ... ");

        for (int k = 0; k < sizeZ; k++)
        {

            for (i = 0; i < sizeW; i++)

                sum = sum + p_w_z_prev[i][k];
            System.Console.WriteLine(" sum = " + sum);
            sum = 0;
        }

    }


    /// <summary> Returns p(d|z)
    /// </summary>
    public double[][] get_p_d_z()
    {
        // Returns the internal best array itself, not a copy, so any change the caller makes
        // alters the stored model. The array is indexed [sample][topic].
        return p_d_z_best;
    }

    /// <summary> Returns p(w|z)
    /// </summary>
    public double[][] get_p_w_z()
    {
        // Internal best array, indexed [gene][topic].
        return p_w_z_best;
    }


    /// <summary> Returns p(z)
    /// </summary>
    public double[] get_p_z()
    {
        // Internal best p(z) array, one entry per topic.
        return p_z_best;
    }


    /// <summary>
    /// Mean of the model probability over all validation cells, using the current parameters. For
    /// example, 12 cells whose probabilities sum to 0.6 give 0.05; an empty matrix gives 0/0, which
    /// is NaN.
    /// </summary>
    public double getAverageLikelihood()
    {
        double result = 0;
        int d, w = 0;

        int count = 0;

        for (d = 0; d < testData.GetLength(0); d++)
        {

            for (w = 0; w < testData.GetLength(1); w++)
            {
                result += jointEstimateCurrent(d, w);
                count++;
            }
        }

        result = result / count;

        return result;

    }

    /// <summary>
    /// Same mean computed from the prev parameters; iterate uses it for the starting baseline.
    /// </summary>
    public double getAverageLikelihoodPrev()
    {
        double result = 0;
        int d, w = 0;

        int count = 0;

        for (d = 0; d < testData.GetLength(0); d++)
        {

            for (w = 0; w < testData.GetLength(1); w++)
            {
                result += jointEstimate(d, w);
                count++;
            }
        }

        result = result / count;

        return result;

    }

    public static void aMain(System.String[] args)
    {

        double[,] samples = {{1.2, 1.3, 1.2}
		                   ,{1.32, 2.4, 2.5}
		                   ,{1.21, 3.2, 1.9}
		                   ,{1.323, 1.344, 0.943}};

        double[,] testData = {{1.22, 1.23, 1.22}
		                   ,{1.322, 3.44, 2.45}
		                   ,{1.241, 3.42, 1.49}
		                   ,{1.3423, 1.144, 1.1943}};

        double[,] matrix1 = {{65, 43, 78, 35}
                           , { 23, 78, 65, 65}
                           , { 12, 45, 63, 18}
                           , { 35, 56, 87, 43}};

        double[,] matrix2 = {{12, 97, 98, 67}
                           , { 95, 83, 68, 92}
                           , { 3, 39, 18, 19}};

    }
}

}
