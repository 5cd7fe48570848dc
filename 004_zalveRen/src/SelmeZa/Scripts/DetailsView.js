// Client side of the detail pages: the functions the server markup calls (RiskCalculate,
// <Field>Calculate through priceBarCalculate, TechnicianCalculate, dateFormat) and the calls to
// the three web services.
var detailsService = 'WebCalls/TabbedDetailsViewWebService.asmx/';

function callService(url, data, done) {
    $.ajax({ type: 'POST', url: url, data: JSON.stringify(data || {}), contentType: 'application/json; charset=utf-8', dataType: 'json' })
        .done(function (r) { if (done) { done(r.d); } });
}

function toNumber(input) {
    var n = parseFloat($(input).val());
    return isNaN(n) ? 0 : n;
}

function RiskCalculate() {
    $('[id$=RBMForm]').each(function () {
        var form = $(this);
        form.find('[id$=RBMValue]').val(toNumber(form.find('[id$=RBMLikelihood]')) * toNumber(form.find('[id$=RBMConsequence]')));
    });
}

function priceBarCalculate(formId) {
    var form = $('#' + formId);
    var gross = toNumber(form.find('[id$=priceInput]')) * (1 + toNumber(form.find('[id$=vatInput]')) / 100);
    form.find('[id$=overallOutput]').val(gross.toFixed(2));
}

function TechnicianCalculate() {
    var form = $('.financial-control');
    var gross = toNumber(form.find('[id$=TechnicianRate]')) * (1 + toNumber(form.find('[id$=TechnicianRateVAT]')) / 100);
    form.find('[id$=TechnicianRateOutput]').val(gross.toFixed(2));
    form.find('[id$=TechnicianCost]').val((gross * toNumber(form.find('[id$=TechnicianHours]'))).toFixed(2));
}

function dateFormat(value) {
    if (!value) { return ''; }
    var d = new Date(value);
    if (isNaN(d.getTime())) { return value; }
    function pad(n) { return n < 10 ? '0' + n : '' + n; }
    return pad(d.getDate()) + '/' + pad(d.getMonth() + 1) + '/' + d.getFullYear();
}

// Fills a table body from rows, one cell per <th data-field>; data-formatter and data-visible are honoured.
function fillTable(table, rows, noResults, extraCell) {
    var columns = table.find('thead th[data-field]');
    var body = table.find('tbody').empty();
    columns.filter('[data-visible=false]').hide();
    if (!rows || rows.length === 0) {
        body.append($('<tr/>').append($('<td/>').attr('colspan', columns.length + 1).text(noResults || '')));
        return;
    }
    $.each(rows, function (i, row) {
        var tr = $('<tr/>');
        columns.each(function () {
            var th = $(this), value = row[th.attr('data-field')];
            var formatter = window[th.attr('data-formatter')];
            var td = $('<td/>').html(formatter ? formatter(value) : (value === null || value === undefined ? '' : value));
            if (th.attr('data-visible') === 'false') { td.hide(); }
            tr.append(td);
        });
        if (extraCell) { tr.append(extraCell(row)); }
        body.append(tr);
    });
}

function fillSelect(select, items, value) {
    select.empty();
    $.each(items, function (i, item) { select.append($('<option/>').val(item.Id).text(item.DisplayName)); });
    if (value !== undefined) { select.val(value); }
}

function setHidden(name, value) {
    $('[id$=' + name + ']').val(value || '');
}

// Site, location, provider (organisation) and service (branch) selector.
function initSiteSelector(box) {
    var site = box.find('[id$=siteSelectDD]'), location = box.find('[id$=locationSelectDD]');
    var provider = box.find('[id$=providerSelectDD]'), service = box.find('[id$=serviceSelectDD]');
    function copy() {
        setHidden('ModalSelectSiteValue', site.val()); setHidden('ModalSelectLocationValue', location.val());
        setHidden('ModalSelectProviderValue', provider.val()); setHidden('ModalSelectServiceValue', service.val());
    }
    site.change(function () {
        callService(detailsService + 'UpdateLocationDropDownData', { partCode: site.val() }, function (d) { fillSelect(location, JSON.parse(d)); copy(); });
    });
    location.change(function () {
        callService(detailsService + 'UpdateSiteProviderServiceDropDownData', { LocationId: location.val() }, function (d) {
            if (d) { site.val(d[0]); provider.val(d[1]); service.val(d[2]); }
            copy();
        });
    });
    provider.change(function () {
        callService(detailsService + 'UpdateBranchDropDownData', { partCode: provider.val() }, function (d) { fillSelect(service, JSON.parse(d)); copy(); });
    });
    service.change(function () {
        callService(detailsService + 'UpdateProviderDropDownValue', { serviceId: service.val() }, function (d) { provider.val(d); copy(); });
    });
    copy();
}

// Model, brand and category selector.
function initModelSelector(box) {
    var model = box.find('[id$=modelSelectDD]'), brand = box.find('[id$=brandSelectDD]'), category = box.find('[id$=categorySelectDD]');
    function copy() {
        setHidden('ModalSelectModelValue', model.val()); setHidden('ModalSelectBrandValue', brand.val()); setHidden('ModalSelectCategoryValue', category.val());
    }
    function reloadModels() {
        callService(detailsService + 'UpdateModelDropDownData', { brandCode: brand.val(), categoryCode: category.val() }, function (d) { fillSelect(model, JSON.parse(d), model.val()); copy(); });
    }
    model.change(function () {
        callService(detailsService + 'UpdatePageData', { partCode: model.val() }, function (d) {
            if (d) { brand.val(d[0]); category.val(d[1]); $('[id$=RBMLikelihood]').val(d[3]); $('[id$=RBMConsequence]').val(d[4]); RiskCalculate(); }
            copy();
        });
    });
    brand.change(function () {
        callService(detailsService + 'UpdateCategoryDropDownData', { partCode: brand.val() }, function (d) { fillSelect(category, JSON.parse(d), category.val()); reloadModels(); });
    });
    category.change(reloadModels);
    copy();
}

function initContact(box) {
    box.find('select').change(function () {
        callService('Module/ContactHandlerService.asmx/UpdateContactTelephone', { contact: $(this).val(), LookupId: box.find('[id$=hfLookupVal]').val() }, function (d) {
            box.find('[id$=' + box.find('[id$=hfTelID]').val() + ']').val(d || '');
        });
    });
}

function initSpareParts(box) {
    var jobId = box.find('[id$=JobIdHF]').val(), table = box.find('.spare-part-table'), results = box.find('.spare-part-results');
    function load() {
        callService(detailsService + 'GetDataForSparePartOverviewTable', { JobId: jobId }, function (rows) {
            fillTable(table, rows, 'No spare parts', function (row) {
                return $('<td/>').append($('<button type="button" class="btn btn-xs btn-danger">Remove</button>').click(function () {
                    callService(detailsService + 'RemoveSparePartFromJob', { SparePartJobId: row.SparePartJobId }, load);
                }));
            });
        });
    }
    box.find('.spare-part-search-button').click(function () {
        callService(detailsService + 'SearchForSpareParts', { searchParam: box.find('.spare-part-search').val() }, function (parts) {
            results.empty();
            $.each(parts, function (i, part) {
                results.append($('<a href="#" class="list-group-item"/>').text(part.PartCode + ' ' + part.ShortName).click(function (e) {
                    e.preventDefault();
                    var sparePart = { SparePartId: part.SparePartId, SparePartCode: part.PartCode, SparePartShortName: part.ShortName, PartNo: part.PartNumber, Quantity: 1 };
                    callService(detailsService + 'AddSparePartToJob', { SparePart: sparePart, JobId: jobId, StockPart: true }, function () { results.empty(); load(); });
                }));
            });
        });
    });
    load();
}

$(function () {
    var page = window.location.pathname.split('/').pop();

    // Remember the open tab per page.
    $('a[data-toggle=tab]').on('shown.bs.tab', function (e) {
        callService(detailsService + 'SaveTabCookie', { page: page, tab: $(e.target).attr('href') });
    });
    callService(detailsService + 'GetTabCookie', { page: page }, function (tab) {
        if (tab) { $('a[data-toggle=tab][href="#' + tab + '"]').tab('show'); }
    });

    $('.bs-sublist').each(function () {
        var box = $(this), table = box.find('table');
        table.attr('id', box.find('[id$=TableId]').val());
        var data = box.find('[id$=TableDataHF]').val();
        fillTable(table, data ? JSON.parse(data) : [], box.find('[id$=NoResultsTextHF]').val());
    });
    $('.slps-selector').each(function () { initSiteSelector($(this)); });
    $('.mbc-selector').each(function () { initModelSelector($(this)); });
    $('.contacts-control').each(function () { initContact($(this)); });
    $('.spare-part-selector').each(function () { initSpareParts($(this)); });
    RiskCalculate();
    if ($('.financial-control').length) { TechnicianCalculate(); }
});
