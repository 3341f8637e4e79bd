// Replaces the MVIN backend, which can't be had: run with --urls http://127.0.0.1:5080.
MvinBackend.BackendApp.Build(args).Run();
